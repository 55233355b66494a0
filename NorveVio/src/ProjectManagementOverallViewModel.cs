/*
 * Coordinates a project management summary screen that shows one of four groupings (by project,
 * company, communication type or protocol), each held in its own child view model with its own
 * map. Setting SelectedCategory, usually from a DeliveredItemWithTarget message, picks the child
 * for OverallSelected. The OverallSelected setter updates the main window's manual link and starts
 * LoadAsync with the matching ProjectStatusOverviewTarget. LoadAsync queries through MainVM,
 * merges the returned slice into OverallQueryResult and pushes it into the chosen child's ItemsVM
 * and map. Export and navigation commands are built once here and handed to the children, and each
 * handler checks the category and the clicked row's type before asking Overlay for another menu.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;

using CommunityToolkit.Mvvm.Input;
using CommunityToolkit.Mvvm.Messaging;

using LanvoRix;
using FensaTia;
using FensaTia.Localization;
using PellaRen;
using ObvoTo;
using DorleZo;


namespace NorveVio

{
    /// <summary>
    /// The constructor expects its parent to be a ViewModelMain, because MainVM is read for the
    /// user info, map creation, manual link settings and the data query. The four child view models
    /// are built once and kept for the life of this instance, and only the one referenced by
    /// OverallSelected is reloaded at a time.
    /// </summary>
    public class ProjectManagementOverallViewModel : BaseOverallViewModel
    {
        #region <멤버 변수 ㅁ>
        private ProjectManagementSidePanelViewModel _sidePanelVM;
        /// <summary>
        /// Holds the merged query result for all four groupings. The first successful query stores
        /// the whole result object, and later queries replace only the slice for their own target,
        /// so data loaded for other groupings stays in place.
        /// </summary>
        private ProjectManagementOverallDtoViewModel _overallQueryResult;

        /// <summary>
        /// Null until the first category arrives, and the SelectedCategory setter uses that null
        /// state to force the first load.
        /// </summary>
        private ManagementCategoryFilterViewModel _selectedCategory ;

        /// <summary>
        /// Points at one of the four child fields below, or is null when no category matches.
        /// </summary>
        private ProjectManagementOverallByBaseViewModel _overallSelected;
        private ProjectManagementOverallByProjectViewModel _overallByProject;
        private ProjectManagementOverallByCompanyViewModel _overallByCompany;
        private ProjectManagementOverallByCommunicationTypeViewModel _overallByCommunicationType;
        private ProjectManagementOverallByProtocolViewModel _overallByProtocol;

        #endregion <멤버 변수 ㅁ>


        #region <공개 속성 ㅁ>

        /// <summary>
        /// Assigned with an as-cast in the constructor, so a parent of another type leaves it null
        /// and the next constructor line reads through it.
        /// </summary>
        public ViewModelMain MainVM { get;init;}
        /// <summary>
        /// Taken from MainVM.AppConfig at construction. CanWorkBoardLink reads its AsCompanyRole
        /// flag on each CanExecute check.
        /// </summary>
        public UserItemInfo UserInfo {  get; set; }

        public ProjectManagementSidePanelViewModel SidePanelVM
        {
            get=> _sidePanelVM;
            set=> SetProperty(ref _sidePanelVM, value);
        }

        public ProjectManagementOverallDtoViewModel OverallQueryResult
        {
            get => _overallQueryResult;
            set => SetProperty(ref _overallQueryResult, value);
        }

        /// <summary>
        /// Changing the category is the only path that swaps the visible grouping and, through
        /// OverallSelected, triggers a data load. After the first category, selecting a category
        /// whose grouping is already shown loads nothing, because SetProperty returns false.
        /// </summary>
        public ManagementCategoryFilterViewModel? SelectedCategory
        {
            get => _selectedCategory;
            set
            {
                // Captured before SetProperty overwrites the field, because once the first
                // category has been stored the earlier null state can no longer be seen.
                bool wasUnset = _selectedCategory is null;
                if (SetProperty(ref _selectedCategory, value))
                {
                    // The constructor already put OverallByProject into _overallSelected without
                    // loading, because no category existed yet. Clearing the field without
                    // notification makes the assignment below count as a change, so the first
                    // category always loads. For example, if the first category is ByProject,
                    // without this step SetProperty would see OverallByProject == OverallByProject
                    // and load nothing.
                    if (wasUnset)
                    {
                        _overallSelected = null;
                    }
                    // Maps the category to the child that is kept for it. A null category or an
                    // unlisted value gives null, and the OverallSelected setter then finds no
                    // target and loads nothing.
                    OverallSelected = SelectedCategory?.Category switch
                    {
                        ManagementCategoryFillter.ByProject => OverallByProject,
                        ManagementCategoryFillter.ByCompany => OverallByCompany,
                        ManagementCategoryFillter.ByCommunicationType => OverallByCommunicationType,
                        ManagementCategoryFillter.ByProtocol => OverallByProtocol,
                        _ => null
                    };
                }
            }
        }

        public ProjectManagementOverallByBaseViewModel OverallSelected
        {
            get => _overallSelected;
            set
            {
                // Runs only when the reference actually changes, so reselecting the grouping that
                // is already shown neither touches the manual link nor queries again.
                if (SetProperty(ref _overallSelected, value))
                {
                    // Derives the query target from the category, not from the assigned view
                    // model. This is why the constructor's assignment, made while SelectedCategory
                    // is still null, gives a null target and skips loading.
                    ProjectStatusOverviewTarget? target = SelectedCategory?.Category switch
                    {
                        ManagementCategoryFillter.ByProject => ProjectStatusOverviewTarget.사업구분,
                        ManagementCategoryFillter.ByCompany => ProjectStatusOverviewTarget.단말기업체,
                        ManagementCategoryFillter.ByCommunicationType => ProjectStatusOverviewTarget.통신타입,
                        ManagementCategoryFillter.ByProtocol => ProjectStatusOverviewTarget.프로토콜,
                        _ => null
                    };
                    // The fallback menu type only matters when the category is null, and in that
                    // case target is also null, so the block below is skipped and the fallback is
                    // never used for a lookup.
                    MenuType menuType = SelectedCategory?.Category switch
                    {
                        ManagementCategoryFillter.ByProject => MenuType.사업관리종합정보_사업구분,
                        ManagementCategoryFillter.ByCompany => MenuType.사업관리종합정보_업체구분,
                        ManagementCategoryFillter.ByCommunicationType => MenuType.사업관리종합정보_통신타입구분,
                        ManagementCategoryFillter.ByProtocol => MenuType.사업관리종합정보_프로토콜구분,
                        _ => MenuType.사업관리종합정보_사업구분
                    };
                    if (target != null)
                    {
                        // A menu type with no entry in the dictionary gets a fresh
                        // ManualConfigInfo, so the main window's link settings take that object's
                        // default values rather than keeping the previous screen's.
                        var manualConfigInfo = MainVM.MenuTypeManualConfigDict.GetValueOrDefault(menuType) ?? new ManualConfigInfo();
                        MainVM.IsManualLinkEnabled = manualConfigInfo.IsManualLinkEnabled;
                        MainVM.ManualLinkUrl = manualConfigInfo.ManualLinkUrl;

                        // The returned task is not awaited, so the setter returns before the query
                        // and grid update finish. Passing the target as loadParam is what
                        // LoadAsync checks to pick the slice to query.
                        LoadAsync(target, nameof(OverallSelected));
                    }
                }
            }
        }

        public ProjectManagementOverallByProjectViewModel OverallByProject
        {
            get=> _overallByProject;
            set
            {
                // Wiring happens only when the assigned instance differs from the old one and is
                // not null. Commands are copied from this parent so every child shares one
                // instance per command.
                if (SetProperty(ref _overallByProject, value) && (_overallByProject is not null))
                {
                    // The project grouping is the only child that gets the new project,
                    // completion, detail, install status and work board links. The other children
                    // receive the asset, unit cost, unsubscribe or parsing links instead.
                    _overallByProject.RegisterNewProjectInfoLinkCommand = this.RegisterNewProjectInfoLinkCommand;
                    _overallByProject.ProjectCompletionManagementLinkCommand = this.ProjectCompletionManagementLinkCommand;
                    _overallByProject.ProjectInfoDetailLinkCommand = this.ProjectInfoDetailLinkCommand;

                    _overallByProject.ExcelExportCommand = this.ExcelExportCommand;

                    _overallByProject.InstallStatusLinkCommand = this.InstallStatusLinkCommand;
                    _overallByProject.WorkBoardLinkCommand = this.WorkBoardLinkCommand;

                    // A map is created only when the child has none, so assigning a child that
                    // already carries a map keeps that map and its state.
                    if (_overallByProject.MapVM == null)
                    {
                        _overallByProject.MapVM = MainVM.CreateMapViewModel();
                        _overallByProject.MapVM.GeoServerConnectionInfoSet(MainVM.CustomerInfoVM.GeoServerUrl, MainVM.CustomerInfoVM.GeoServerPort);

                        // The display items are cleared before MapFunctionInit configures the
                        // functions and the PROJECT legend. LoadAsync makes the same null call
                        // again after each data load.
                        _overallByProject.MapVM.OnChangeDisplayItems(null);
                        _overallByProject.MapVM.MapFunctionInit(MapBaseFunction.FunctionsType2, MapLayerLegendType.PROJECT, true);
                    }
                }
            }
        }
        
        public ProjectManagementOverallByCompanyViewModel OverallByCompany
        {
            get=> _overallByCompany;
            set 
            {
                if (SetProperty(ref _overallByCompany, value) && (_overallByCompany is not null))
                {
                    _overallByCompany.ExcelExportCommand = this.ExcelExportCommand;

                    _overallByCompany.AssetManagementLinkCommand = this.AssetManagementLinkCommand;


                    // Same map setup as the project child but with the VENDOR legend.
                    if (_overallByCompany.MapVM == null)
                    {
                        _overallByCompany.MapVM = MainVM.CreateMapViewModel();
                        _overallByCompany.MapVM.GeoServerConnectionInfoSet(MainVM.CustomerInfoVM.GeoServerUrl, MainVM.CustomerInfoVM.GeoServerPort);

                        _overallByCompany.MapVM.OnChangeDisplayItems(null);
                        _overallByCompany.MapVM.MapFunctionInit(MapBaseFunction.FunctionsType2, MapLayerLegendType.VENDOR, true);
                    }
                }
            }
        }

        public ProjectManagementOverallByCommunicationTypeViewModel OverallByCommunicationType
        {
            get => _overallByCommunicationType;
            set 
            {
                // The communication type child is the only one wired to both the unit cost and
                // unsubscribe links, matching the handlers that act only for ByCommunicationType.
                if (SetProperty(ref _overallByCommunicationType, value) && (_overallByCommunicationType is not null))
                {
                    _overallByCommunicationType.ExcelExportCommand = this.ExcelExportCommand;

                    _overallByCommunicationType.UnitCostManagementLinkCommand = this.UnitCostManagementLinkCommand;

                    _overallByCommunicationType.AssetManagementLinkCommand = this.AssetManagementLinkCommand;

                    _overallByCommunicationType.UnsubscribeManagementLinkCommand = this.UnsubscribeManagementLinkCommand;
                    

                    // Same map setup as the other children but with the COM_TYPE legend.
                    if (_overallByCommunicationType.MapVM == null)
                    {
                        _overallByCommunicationType.MapVM = MainVM.CreateMapViewModel();
                        _overallByCommunicationType.MapVM.GeoServerConnectionInfoSet(MainVM.CustomerInfoVM.GeoServerUrl, MainVM.CustomerInfoVM.GeoServerPort);

                        _overallByCommunicationType.MapVM.OnChangeDisplayItems(null);
                        _overallByCommunicationType.MapVM.MapFunctionInit(MapBaseFunction.FunctionsType2, MapLayerLegendType.COM_TYPE, true);
                    }
                }
            }
        }

        public ProjectManagementOverallByProtocolViewModel OverallByProtocol
        {
            get=>_overallByProtocol;
            set 
            {
                // The protocol child gets the parsing utility link, which OnParsingUtilLink
                // handles only for ByProtocol.
                if (SetProperty(ref _overallByProtocol, value) && (_overallByProtocol is not null))
                {
                    _overallByProtocol.ExcelExportCommand = this.ExcelExportCommand;

                    _overallByProtocol.AssetManagementLinkCommand = this.AssetManagementLinkCommand;
                    _overallByProtocol.ParsingUtilLinkCommand = this.ParsingUtilLinkCommand;

                    // Same map setup as the other children but with the PROTOCOL_TYPE legend.
                    if (_overallByProtocol.MapVM == null)
                    {
                        _overallByProtocol.MapVM = MainVM.CreateMapViewModel();
                        _overallByProtocol.MapVM.GeoServerConnectionInfoSet(MainVM.CustomerInfoVM.GeoServerUrl, MainVM.CustomerInfoVM.GeoServerPort);

                        _overallByProtocol.MapVM.OnChangeDisplayItems(null);
                        _overallByProtocol.MapVM.MapFunctionInit(MapBaseFunction.FunctionsType2, MapLayerLegendType.PROTOCOL_TYPE, true);
                    }
                }
            }
        }
        #endregion <공개 속성 ㅁ>
        #region <명령 ㅁ>
        public ICommand ExcelExportCommand
        {
            get
            {
                // The command is built lazily on first read and then cached, so every child that
                // is handed this property holds the same instance.
                return _excelExportCommand ??= new RelayCommand<object>(OnExcelExport, CanExcelExport);
            }
        }
        /// <summary>
        /// Each command property below has a backing field like this one, filled by ??= on first
        /// access and never replaced.
        /// </summary>
        private RelayCommand<object>? _excelExportCommand = null;

        public ICommand RegisterNewProjectInfoLinkCommand
        {
            get
            {
                // Passes a CanExecute delegate, which a bound control consults. A direct Execute
                // call does not consult it, which is why each handler repeats the check.
                return _registerNewProjectInfoLinkCommand ??= new RelayCommand<object>(OnRegisterNewProjectInfoLink, CanRegisterNewProjectInfoLink);
            }
        }
        private RelayCommand<object>? _registerNewProjectInfoLinkCommand = null;
        public ICommand ProjectCompletionManagementLinkCommand
        {
            get
            {
                return _projectCompletionManagementLinkCommand ??= new RelayCommand<object>(OnProjectCompletionManagementLink, CanProjectCompletionManagementLink);
            }
        }
        private RelayCommand<object>? _projectCompletionManagementLinkCommand = null;
        public ICommand ProjectInfoDetailLinkCommand
        {
            get
            {
                return _projectInfoDetailLinkCommand ??= new RelayCommand<object>(OnProjectInfoDetailLink, CanProjectInfoDetailLink);
            }
        }
        private RelayCommand<object>? _projectInfoDetailLinkCommand = null;

        public ICommand InstallStatusLinkCommand
        {
            get
            {
                return _installStatusLinkCommand ??= new RelayCommand<object>(OnInstallStatusLink, CanInstallStatusLink);
            }
        }
        private RelayCommand<object>? _installStatusLinkCommand = null;
        public ICommand WorkBoardLinkCommand
        {
            get
            {
                return _workBoardLinkCommand ??= new RelayCommand<object>(OnWorkBoardLink, CanWorkBoardLink);
            }
        }
        private RelayCommand<object>? _workBoardLinkCommand = null;

        public ICommand AssetManagementLinkCommand
        {
            get
            {
                return _assetManagementLinkCommand ??= new RelayCommand<object>(OnAssetManagementLink, CanAssetManagementLink);
            }
        }
        private RelayCommand<object>? _assetManagementLinkCommand = null;

        public ICommand UnitCostManagementLinkCommand
        {
            get
            {
                return _unitCostManagementLinkCommand ??= new RelayCommand<object>(OnUnitCostManagementLink, CanUnitCostManagementLink);
            }
        }
        private RelayCommand<object>? _unitCostManagementLinkCommand = null;
        public ICommand UnsubscribeManagementLinkCommand
        {
            get
            {
                return _unsubscribeManagementLinkCommand ??= new RelayCommand<object>(OnUnsubscribeManagementLink, CanUnsubscribeManagementLink);
            }
        }
        private RelayCommand<object>? _unsubscribeManagementLinkCommand = null;
        public ICommand ParsingUtilLinkCommand
        {
            get
            {
                return _parsingUtilLinkCommand ??= new RelayCommand<object>(OnParsingUtilLink, CanParsingUtilLink);
            }
        }
        private RelayCommand<object>? _parsingUtilLinkCommand = null;

        #endregion <명령 ㅁ>
        /// <summary>
        /// Builds the four children before selecting one, because their setters wire commands and
        /// create maps through MainVM, which must already be set.
        /// </summary>
        public ProjectManagementOverallViewModel(ViewModelBase? parentViewModel = null)
           : base(parentViewModel)
        {

            this.WhoAmI = $"사업관리 종합정보화면 VM";
            MainVM = parentViewModel as ViewModelMain;
            // Reads through MainVM, so construction needs a ViewModelMain parent.
            UserInfo = this.MainVM.AppConfig.UserInfo;

            OverallByProject = new ProjectManagementOverallByProjectViewModel(this);
            OverallByCompany = new ProjectManagementOverallByCompanyViewModel(this);
            OverallByCommunicationType = new ProjectManagementOverallByCommunicationTypeViewModel(this);
            OverallByProtocol = new ProjectManagementOverallByProtocolViewModel(this);

            // Sets the initial grouping while SelectedCategory is still null, so the setter
            // derives no target and nothing is queried here. The first SelectedCategory assignment
            // performs the first load.
            OverallSelected = OverallByProject;
        }
        #region <메서드 ㅁ>

        #region <명령 핸들러 ㅁ>
        private bool CanExcelExport(object? obj)
        {
            return true;
        }
        private void OnExcelExport(object? obj)
        {
            try
            {
                // Repeats the CanExecute check because the children may invoke Execute directly,
                // and RelayCommand does not check CanExecute on that path.
                if (!CanExcelExport(obj))
                {
                    return;
                }

                LogUtil.AddLog($"엑셀 내보내기: obj={obj}", LogType.DEBUG);

                // Exports the RawItems of the child matching the current category, whatever row
                // was clicked. A null category makes the dereference throw, and the catch below
                // logs it.
                switch (SelectedCategory!.Category)
                {
                    case ManagementCategoryFillter.ByProject:
                        // Reads the private field rather than the property. Both refer to the same
                        // child, since the property setter writes this field.
                        IEnumerable<ProjectManagementOverallByProjectDtoViewModel> overallItemsByProject = _overallByProject.ItemsVM.RawItems;
                        UtilExcel.ProjectManagementExcelExport<ProjectManagementOverallByProjectDtoViewModel>(SelectedCategory.Category, overallItemsByProject);
                        break;
                    case ManagementCategoryFillter.ByCompany:
                        IEnumerable<ProjectManagementOverallByCompanyDtoViewModel> overallItemsByCompany = _overallByCompany.ItemsVM.RawItems;
                        UtilExcel.ProjectManagementExcelExport<ProjectManagementOverallByCompanyDtoViewModel>(SelectedCategory.Category, overallItemsByCompany);
                        break;
                    case ManagementCategoryFillter.ByCommunicationType:
                        IEnumerable<ProjectManagementOverallByCommunicationTypeDtoViewModel> overallItemsByCommType = _overallByCommunicationType.ItemsVM.RawItems;
                        UtilExcel.ProjectManagementExcelExport<ProjectManagementOverallByCommunicationTypeDtoViewModel>(SelectedCategory.Category, overallItemsByCommType);
                        break;
                    case ManagementCategoryFillter.ByProtocol:
                        IEnumerable<ProjectManagementOverallByProtocolDtoViewModel> overallItemsByProtocolType = _overallByProtocol.ItemsVM.RawItems;
                        UtilExcel.ProjectManagementExcelExport<ProjectManagementOverallByProtocolDtoViewModel>(SelectedCategory.Category, overallItemsByProtocolType);
                        break;
                }
            }
            catch (Exception ex)
            {
                // Errors are logged only and not shown to the user, unlike load failures in
                // LoadAsync, which also raise an alert.
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);
            }
        }

        private bool CanRegisterNewProjectInfoLink(object? obj)
        {
            return true;
        }
        /// <summary>
        /// async void because RelayCommand takes a void delegate, so callers cannot await it. The
        /// try/catch is what stops an exception from the awaited RequestMenu from escaping the
        /// handler.
        /// </summary>
        private async void OnRegisterNewProjectInfoLink(object? obj)
        {
            try
            {
                if (!CanRegisterNewProjectInfoLink(obj))
                {
                    return;
                }

                LogUtil.AddLog($"신규사업정보등록 링크: obj={obj}", LogType.DEBUG);

                // 사업별-신규사업정보등록 > 신규사업정보등록 화면으로 이동
                switch (SelectedCategory!.Category)
                {
                    case ManagementCategoryFillter.ByProject:
                        // Opens the new project registration menu with MenuType.사업관리종합정보 as the
                        // source menu and forwards the clicked object. The other categories do
                        // nothing.
                        await Overlay.RequestMenu(MenuType.사업정보등록관리, null, true, null, MenuType.사업관리종합정보, obj, caller: nameof(OnRegisterNewProjectInfoLink));
                        break;
                    case ManagementCategoryFillter.ByCompany:
                        break;
                    case ManagementCategoryFillter.ByCommunicationType:
                        break;
                    case ManagementCategoryFillter.ByProtocol:
                        break;
                }
            }
            catch (Exception ex)
            {
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);
            }
        }


        private bool CanProjectCompletionManagementLink(object? obj)
        {
            // Only a row of the project grouping enables this link. A null obj or a row from
            // another grouping disables it.
            if (obj is not null and ProjectManagementOverallByProjectDtoViewModel)
            {
                return true;
            }
            return false;
        }
        private async void OnProjectCompletionManagementLink(object? obj)
        {
            try
            {
                if (!CanProjectCompletionManagementLink(obj))
                {
                    return;
                }

                LogUtil.AddLog($"준공관리 링크: obj={obj}", LogType.DEBUG);
                
                // 사업별-준공관리 > 준공정보관리 화면으로 이동
                switch (SelectedCategory!.Category)
                {
                    case ManagementCategoryFillter.ByProject:
                        //obj : 클릭한 DTO Item
                        if (obj is ProjectManagementOverallByProjectDtoViewModel overallByProject)
                            await Overlay.RequestMenu(MenuType.사업별준공관리, loadParam: overallByProject.ProjectId);
                        break;
                    case ManagementCategoryFillter.ByCompany:
                        break;
                    case ManagementCategoryFillter.ByCommunicationType:
                        break;
                    case ManagementCategoryFillter.ByProtocol:
                        break;
                }
            }
            catch (Exception ex)
            {
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);
            }
        }

        private bool CanProjectInfoDetailLink(object? obj)
        {
            if (obj is not null and ProjectManagementOverallByProjectDtoViewModel)
            {
                return true;
            }
            return false;
        }
        private async void OnProjectInfoDetailLink(object? obj)
        {
            try
            {
                if (!CanProjectInfoDetailLink(obj))
                {
                    return;
                }

                LogUtil.AddLog($"사업정보상세 링크: obj={obj}", LogType.DEBUG);

                // 사업별-사업정보상세 > 사업정보상세조회 화면으로 이동
                switch (SelectedCategory!.Category)
                {
                    case ManagementCategoryFillter.ByProject:
                        //obj : 클릭한 DTO Item
                        if (obj is ProjectManagementOverallByProjectDtoViewModel overallByProject)
                            await Overlay.RequestMenu(MenuType.사업정보등록관리_상세보기, loadParam: overallByProject.ProjectId);
                        break;
                    case ManagementCategoryFillter.ByCompany:
                        break;
                    case ManagementCategoryFillter.ByCommunicationType:
                        break;
                    case ManagementCategoryFillter.ByProtocol:
                        break;
                }
            }
            catch (Exception ex)
            {
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);
            }
        }

        private bool CanInstallStatusLink(object? obj)
        {
            if (obj is not null and ProjectManagementOverallByProjectDtoViewModel)
            {
                return true;
            }
            return false;
        }
        private async void OnInstallStatusLink(object? obj)
        {
            try
            {
                if (!CanInstallStatusLink(obj))
                {
                    return;
                }

                LogUtil.AddLog($"설치 현황 링크: obj={obj}", LogType.DEBUG);

                // 사업별-설치현황 > 설치현황상세이력 화면으로 이동
                switch (SelectedCategory!.Category)
                {
                    case ManagementCategoryFillter.ByProject:
                        if (obj is ProjectManagementOverallByProjectDtoViewModel overallByProject)
                        {
                            // Unlike the other project links, the install status menu receives a
                            // query parameter object with SelectedProjectId set rather than a bare
                            // ProjectId.
                            InstallStatusDetailHistoryQueryParameterDtoViewModel queryParameterDto = new(null)
                            {
                                SelectedProjectId = overallByProject.ProjectId,
                            };

                            await Overlay.RequestMenu(MenuType.설치현황상세내역, loadParam: queryParameterDto);
                        }

                        break;
                    case ManagementCategoryFillter.ByCompany:
                        break;
                    case ManagementCategoryFillter.ByCommunicationType:
                        break;
                    case ManagementCategoryFillter.ByProtocol:
                        break;
                }
            }
            catch (Exception ex)
            {
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);
            }
        }


        private bool CanWorkBoardLink(object? obj)
        {
            // The role check comes first, so a company-role user is refused and logged even when
            // obj is a valid project row.
            if (UserInfo.AsCompanyRole)
            {
                // Writes the shared LogStr field as well as logging, so the message stays there
                // until something else overwrites it.
                LogStr = $"{Res.common_Error_Authority} / 사용불가 => {MainVM.AppConfig.AuthorityTarget}";
                LogUtil.AddLog(LogStr, LogType.DEBUG);
                return false;
            }

            // Past the role check, only a project grouping row enables the work board link.
            if (obj is not null and ProjectManagementOverallByProjectDtoViewModel)
            {
                return true;
            }
            return false;
        }
        private async void OnWorkBoardLink(object? obj)
        {
            try
            {
                if (!CanWorkBoardLink(obj))
                {
                    return;
                }

                LogUtil.AddLog($"업무게시판 링크: obj={obj}", LogType.DEBUG);

                // 사업별-업무게시판 > 사업별업무게시판화면으로 이동
                switch (SelectedCategory!.Category)
                {
                    case ManagementCategoryFillter.ByProject:
                        //obj : 클릭한 DTO Item
                        if (obj is ProjectManagementOverallByProjectDtoViewModel overallByProject)
                            await Overlay.RequestMenu(MenuType.사업관리업무게시판, loadParam: overallByProject.ProjectId);
                        break;
                    case ManagementCategoryFillter.ByCompany:
                        break;
                    case ManagementCategoryFillter.ByCommunicationType:
                        break;
                    case ManagementCategoryFillter.ByProtocol:
                        break;
                }
            }
            catch (Exception ex)
            {
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);
            }
        }
        /// <summary>
        /// Always enabled, so a wrong row type reaches the handler and is rejected there with an
        /// error log instead of a disabled control.
        /// </summary>
        private bool CanAssetManagementLink(object? obj)
        {
            return true;
        }

        private async void OnAssetManagementLink(object? obj)
        {
            try
            {
                if (!CanAssetManagementLink(obj))
                {
                    return;
                }

                LogUtil.AddLog($"단말기 자산 관리 링크: obj={obj}", LogType.DEBUG);

                // 각 자산관리화면으로 이동
                switch (SelectedCategory!.Category)
                {
                    // The project grouping has no asset link, so the click is silently ignored.
                    case ManagementCategoryFillter.ByProject:
                        break;
                    case ManagementCategoryFillter.ByCompany:
                        if (obj is ProjectManagementOverallByCompanyDtoViewModel overallByCompany)
                        {
                            // The asset screen receives one checked filter item for the clicked
                            // company. The company is passed as ItemName plus its BuildCompanyId
                            // converted to a string in ItemCode, while the other groupings use an
                            // integer ItemId instead.
                            RemoteUnitAssetManagementQueryParameterDtoViewModel queryParameterDto = new(null)
                            {
                                //선택 원격검침사 1개
                                FilterStatusInfo = new FilterStatusInfo()
                                {
                                    ItemName = overallByCompany.CompanyName,
                                    ItemCode = overallByCompany.BuildCompanyId.ToString(),
                                    IsChecked = true,
                                },
                                ManagementCategoryFillterType = SelectedCategory.Category,
                            };

                            await Overlay.RequestMenu(MenuType.원격단말기자산관리, loadParam: queryParameterDto);
                        }
                        else
                            LogUtil.AddLog($"param Type Mismatch: obj={obj}", LogType.ERROR);

                        break;
                    case ManagementCategoryFillter.ByCommunicationType:
                        if (obj is ProjectManagementOverallByCommunicationTypeDtoViewModel overallByCommType)
                        {
                            // The filter item carries the communication type's display name and
                            // its enum value cast to int as ItemId.
                            RemoteUnitAssetManagementQueryParameterDtoViewModel queryParameterDto = new(null)
                            {
                                //선택 통신유형 1개
                                FilterStatusInfo = new FilterStatusInfo()
                                {
                                    ItemName = overallByCommType.IspCommType.GetDisplayAttributeInfo<IspCommType>(),
                                    ItemId = (int)overallByCommType.IspCommType,
                                    IsChecked = true,
                                },
                                ManagementCategoryFillterType = SelectedCategory.Category,
                            };

                            await Overlay.RequestMenu(MenuType.원격단말기자산관리, loadParam: queryParameterDto);
                        }
                        else
                            LogUtil.AddLog($"param Type Mismatch: obj={obj}", LogType.ERROR);

                        break;
                    case ManagementCategoryFillter.ByProtocol:

                        if (obj is ProjectManagementOverallByProtocolDtoViewModel overallByProtocol)
                        {
                            // The filter item carries the protocol's display name and its enum
                            // value cast to int as ItemId, mirroring the communication type
                            // branch.
                            RemoteUnitAssetManagementQueryParameterDtoViewModel queryParameterDto = new(null)
                            {
                                //선택 프로토콜 1개
                                FilterStatusInfo = new FilterStatusInfo()
                                {
                                    ItemName = overallByProtocol.ProtocolType.GetDisplayAttributeInfo<ProtocolType>(),
                                    ItemId = (int)overallByProtocol.ProtocolType,
                                    IsChecked = true,
                                },
                                ManagementCategoryFillterType = SelectedCategory.Category,
                            };

                            await Overlay.RequestMenu(MenuType.원격단말기자산관리, loadParam: queryParameterDto);
                        }
                        else
                            LogUtil.AddLog($"param Type Mismatch: obj={obj}", LogType.ERROR);

                        break;
                }
            }
            catch (Exception ex)
            {
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);
            }
        }

        /// <summary>
        /// Always enabled, as with the asset link, so type checking happens inside the handler.
        /// </summary>
        private bool CanUnitCostManagementLink(object? obj)
        {
            return true;
        }

        private async void OnUnitCostManagementLink(object? obj)
        {
            try
            {
                if (!CanUnitCostManagementLink(obj))
                {
                    return;
                }

                LogUtil.AddLog($"단가 관리 링크: obj={obj}", LogType.DEBUG);

                // 단가관리 관리화면으로 이동
                switch (SelectedCategory!.Category)
                {
                    case ManagementCategoryFillter.ByProject:
                        break;
                    case ManagementCategoryFillter.ByCompany:
                        break;
                    case ManagementCategoryFillter.ByCommunicationType:
                        if (obj is ProjectManagementOverallByCommunicationTypeDtoViewModel overallByCommType)
                        {
                            //단가 관리 이동 시 통신유형 List 전달
                            List<object> param = new() { overallByCommType.IspCommType };
                            // Only the communication type grouping navigates here. The other
                            // categories fall through and do nothing.
                            await Overlay.RequestMenu(MenuType.통신비단가관리, loadParam: param);
                        }
                        else
                            LogUtil.AddLog($"param Type Mismatch: obj={obj}", LogType.ERROR);
                        break;
                    case ManagementCategoryFillter.ByProtocol:
                        break;
                }
            }
            catch (Exception ex)
            {
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);
            }
        }

        private bool CanUnsubscribeManagementLink(object? obj)
        {
            return true;
        }

        private async void OnUnsubscribeManagementLink(object? obj)
        {
            try
            {
                if (!CanUnsubscribeManagementLink(obj))
                {
                    return;
                }

                LogUtil.AddLog($"해지관리 링크: obj={obj}", LogType.DEBUG);

                // 해지관리 관리화면으로 이동
                switch (SelectedCategory!.Category)
                {
                    case ManagementCategoryFillter.ByProject:
                        break;
                    case ManagementCategoryFillter.ByCompany:
                        break;
                    case ManagementCategoryFillter.ByCommunicationType:
                        if (obj is ProjectManagementOverallByCommunicationTypeDtoViewModel overallByCommType)
                        {
                            //해지관리 이동 시 통신유형 Tuple 전달
                            var param = new Tuple<MenuType, IspCommType>(MenuType.관리필요단말기현황,overallByCommType.IspCommType);
                            await Overlay.RequestMenu(MenuType.관리필요단말기현황, loadParam: param);
                        }
                       else
                            LogUtil.AddLog($"param Type Mismatch: obj={obj}", LogType.ERROR);
                        break;
                    case ManagementCategoryFillter.ByProtocol:
                        break;
                }
            }
            catch (Exception ex)
            {
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);
            }
        }
        private bool CanParsingUtilLink(object? obj)
        {
            return true;
        }

        private async void OnParsingUtilLink(object? obj)
        {
            try
            {
                if (!CanParsingUtilLink(obj))
                {
                    return;
                }

                LogUtil.AddLog($"파싱 유틸 링크: obj={obj}", LogType.DEBUG);

                // 파싱 유틸 화면으로 이동
                switch (SelectedCategory!.Category)
                {
                    case ManagementCategoryFillter.ByProject:
                        break;
                    case ManagementCategoryFillter.ByCompany:
                        break;
                    case ManagementCategoryFillter.ByCommunicationType:
                        break;
                    case ManagementCategoryFillter.ByProtocol:
                        if (obj is ProjectManagementOverallByProtocolDtoViewModel overallByProtocol)
                        {
                            // Copies the clicked row's protocol and communication type list into a
                            // new OriginalCommunicationVerificationUtilViewModel parented to this
                            // instance, which becomes the target menu's parameter.
                            ProtocolType protocolType = overallByProtocol.ProtocolType;
                            IEnumerable<IspCommType> ispCommTypeList = overallByProtocol.IspCommTypeList;

                            OriginalCommunicationVerificationUtilViewModel parameter = new(this)
                            {
                                SelectedProotocolTypes = protocolType,
                            };

                            // A null or empty list leaves both communication type properties
                            // unset. One entry sets only the selected value. Two or more also fill
                            // the choice list, for example [A, B] gives IspCommTypes = [A, B] and
                            // SelectedIspCommTypes = A.
                            if (!ispCommTypeList.IsNullOrEmpty())
                            {
                                if (ispCommTypeList.Count() == 1)
                                {
                                    parameter.SelectedIspCommTypes = ispCommTypeList.FirstOrDefault();
                                }
                                else
                                {
                                    parameter.IspCommTypes = ispCommTypeList;
                                    parameter.SelectedIspCommTypes = ispCommTypeList.FirstOrDefault();
                                }
                            }

                            // This is the only handler that passes its parameter positionally
                            // rather than through the loadParam name.
                            await Overlay.RequestMenu(MenuType.통신원본검증유틸, parameter);
                        }
                        else
                            LogUtil.AddLog($"param Type Mismatch: obj={obj}", LogType.ERROR);
                        break;
                }
            }
            catch (Exception ex)
            {
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);
            }
        }

        #endregion <명령 핸들러 ㅁ>


        #region <overrides ㅁ>
        /// <summary>
        /// Adds nothing to the base initialisation.
        /// </summary>
        public override void InitiaizeVM([System.Runtime.CompilerServices.CallerMemberName] string caller = "")
        {
            base.InitiaizeVM(caller);
        }

        /// <summary>
        /// Expects loadParam to be a ProjectStatusOverviewTarget, as passed by the OverallSelected
        /// setter. Any other value, including null, only logs and shows an alert.
        /// </summary>
        public override async Task LoadAsync(object? loadParam = null, [System.Runtime.CompilerServices.CallerMemberName] string caller = "")
        {
            //TIP: loadParam:전환시(타겟메뉴) 넘어온 parameter 처리 in Task *************** [S] ***************
            await base.LoadAsync(loadParam, caller);

            #region <하위 VM 데이터 조회 ㅁ>
            if (loadParam is not null and ProjectStatusOverviewTarget queryParam)
            {
                // The query is awaited, so the child's grid is refreshed only after the data
                // arrives.
                DataQueryResult<ProjectManagementOverallDtoViewModel> queryResult = await MainVM.OverallDataQueryProjectManagement(queryParam);

                if (queryResult.QueryResult.IsSuccess)
                {
                    // On the first success the whole result object is kept. Later successes
                    // replace only the matching slice, so switching from ByProject to ByCompany
                    // keeps the project data and refreshes only the company data.
                    if (OverallQueryResult is null)
                    {
                        OverallQueryResult = queryResult.ResultData;
                    }
                    else
                    {
                        switch (queryParam)
                        {
                            case ProjectStatusOverviewTarget.사업구분:
                                OverallQueryResult.DataByProject = queryResult.ResultData.DataByProject;
                                break;
                            case ProjectStatusOverviewTarget.단말기업체:
                                OverallQueryResult.DataByRemoteUnitCompany = queryResult.ResultData.DataByRemoteUnitCompany;
                                break;
                            case ProjectStatusOverviewTarget.통신타입:
                                OverallQueryResult.DataByCommunicationType = queryResult.ResultData.DataByCommunicationType;

                                break;
                            case ProjectStatusOverviewTarget.프로토콜:
                                OverallQueryResult.DataByProtocolType = queryResult.ResultData.DataByProtocolType;
                                break;
                        }
                    }
                }
                else
                {
                    // Builds a three-part message from the error log, the result code with its
                    // display error code, and the reason, then logs it and shows it in an alert
                    // over Overlay.
                    LogStr = $"{queryResult.ErrorLog}\r\n" +
                        $"- {queryResult.QueryResult.ResultCode}({Res.common_ErrorCode}: {queryResult.QueryResult.ResultErrorCodeDisplay})\r\n" +
                        $"- {queryResult.QueryResult.Reason}";
                    LogUtil.AddLog(LogStr, LogType.ERROR);
                    DialogManager.Alert(Overlay, LogStr);
                }



                // Runs after both the success and failure branches and feeds the child from
                // whatever slice OverallQueryResult currently holds.
                switch (queryParam)
                {
                    case ProjectStatusOverviewTarget.사업구분:
                        // Loads the slice into the child's item list. If the child reports changed
                        // selected items, its apply-selection command runs, then the map's display
                        // items are reset with null.
                        OverallByProject.ItemsVM.LoadData(OverallQueryResult.DataByProject);
                        if (OverallByProject.IsSelectedItemsChanged)
                        {
                            OverallByProject.ApplySelectionItemsCommand?.Execute(null);
                        }
                        OverallByProject.MapVM.OnChangeDisplayItems(null);
                        break;
                    case ProjectStatusOverviewTarget.단말기업체:
                        OverallByCompany.ItemsVM.LoadData(OverallQueryResult.DataByRemoteUnitCompany);
                        if (OverallByCompany.IsSelectedItemsChanged)
                        {
                            OverallByCompany.ApplySelectionItemsCommand?.Execute(null);
                        }
                        OverallByCompany.MapVM.OnChangeDisplayItems(null);
                        break;
                    case ProjectStatusOverviewTarget.통신타입:
                        OverallByCommunicationType.ItemsVM.LoadData(OverallQueryResult.DataByCommunicationType);
                        if (OverallByCommunicationType.IsSelectedItemsChanged)
                        {
                            OverallByCommunicationType.ApplySelectionItemsCommand?.Execute(null);
                        }
                        OverallByCommunicationType.MapVM.OnChangeDisplayItems(null);
                        break;
                    case ProjectStatusOverviewTarget.프로토콜:
                        OverallByProtocol.ItemsVM.LoadData(OverallQueryResult.DataByProtocolType);
                        if (OverallByProtocol.IsSelectedItemsChanged)
                        {
                            OverallByProtocol.ApplySelectionItemsCommand?.Execute(null);
                        }
                        OverallByProtocol.MapVM.OnChangeDisplayItems(null);
                        break;
                }
            }
            else
            {
                // Reached when loadParam is not a ProjectStatusOverviewTarget, for example a
                // ReLoadAsync call whose LoadParam holds another type.
                LogStr = $"targetViewModel is Null or Type Mismatch! targetViewModel={loadParam}";
                LogUtil.AddLog(LogStr, LogType.ERROR);
                DialogManager.Alert(Overlay, LogStr);
            }
            #endregion <하위 VM 데이터 조회 ㅁ>
            //TIP: loadParam:전환시(타겟메뉴) 넘어온 parameter 처리 in Task *************** [E] ***************
            LogStr = "";
        }
        public override async Task ReLoadAsync(object? loadParam = null, [System.Runtime.CompilerServices.CallerMemberName] string caller = "")
        {
            // Passes the LoadParam property, not the loadParam argument, so whatever is given in
            // the argument is not used here.
            await base.ReLoadAsync(LoadParam, caller);
        }
        /// <summary>
        /// Adds nothing to the base reset and leaves the children and OverallQueryResult as they
        /// are.
        /// </summary>
        public override void ResetVM([System.Runtime.CompilerServices.CallerMemberName] string caller = "")
        {
            base.ResetVM(caller);
        }
        public override void InitMessaging([System.Runtime.CompilerServices.CallerMemberName] string caller = "")
        {
            base.InitMessaging(caller);
            // Sets MessagingService here, so Destroyed depends on this method having run before
            // it.
            MessagingService = MessagingManager.Instance;

            #region <메시지 등록 ㅁ>
            //TIP - 화면 활성화 시 나의 SelectedCategory 설정 , 마지막 축 ProjectStatusOverviewTarget 설정
            //TIP - SelectedCategory, SelectedCategory.Category 순의 검사가 기본적으로 필요

            MessagingService.RegisterMessage<DeliveredItemWithTarget<ManagementCategoryFilterViewModel, MenuType>>(this, (recipient, message) =>
            {
                // Logs with the default log type, unlike the reload handler, which logs at DEBUG.
                LogUtil.AddLog($"recipient={recipient} / sender={message.Sender} / message={message} / ClassInstanceID={this.ClassInstanceID}");
                // A message with an empty target list is ignored.
                if (message != null && !message.TargetList.IsNullOrEmpty())
                {
                    // Matches the general menu type or any of the four grouping menu types, so a
                    // message aimed at any grouping can change the category, and the
                    // SelectedCategory setter then switches the child and loads.
                    if (message.TargetList.Contains(MenuType.사업관리종합정보) ||
                        message.TargetList.Contains(MenuType.사업관리종합정보_사업구분) ||
                        message.TargetList.Contains(MenuType.사업관리종합정보_업체구분) ||
                        message.TargetList.Contains(MenuType.사업관리종합정보_통신타입구분) ||
                        message.TargetList.Contains(MenuType.사업관리종합정보_프로토콜구분))
                    {
                        SelectedCategory = message.Payload;
                    }
                }
            });


            #region <메시지 갱신요청(새로고침) ㅁ>
            //TIP ========= 현재 화면에서 [갱신요청 전송] 하는 메시지 타입 =========
            //관련 처리 해주는 메시지 타입은 다음 화면 VM 참조 및 각 Overall VM에서 처리 요청
            //1. reference RadAnnouncementViewModel
            //2. reference RadOutOfLicenseInfoViewModel
            MessagingService.RegisterMessage<DataReloadRequestMessageWithTarget<MenuType>>(this, async (recipient, message) =>
            {
                LogUtil.AddLog($"recipient={recipient} / sender={message.Sender} / message={message} / ClassInstanceID={this.ClassInstanceID}", LogType.DEBUG);



                // Nothing happens until a category has been chosen, because the matching reload
                // menu type depends on it.
                if (message != null && SelectedCategory != null)
                {
                    switch (SelectedCategory.Category)
                    {
                        case ManagementCategoryFillter.ByProject:
                            // Reloads only when the message names the menu type of the grouping
                            // now shown and a LoadParam exists. For example, while ByCompany is
                            // shown, a message naming only 사업관리종합정보_사업구분 is ignored.
                            if (this.LoadParam is not null
                                && message.TargetList.Contains(MenuType.사업관리종합정보_사업구분))
                            {
                                // Awaited inside an async lambda, so the messaging call that
                                // invokes it is not held up until the reload finishes.
                                await ReLoadAsync();
                            }
                            break;
                        case ManagementCategoryFillter.ByCompany:
                            if (this.LoadParam is not null
                                && message.TargetList.Contains(MenuType.사업관리종합정보_업체구분))
                            {
                                await ReLoadAsync();
                            }
                            break;
                        case ManagementCategoryFillter.ByCommunicationType:
                            if (this.LoadParam is not null
                                && message.TargetList.Contains(MenuType.사업관리종합정보_통신타입구분))
                            {
                                await ReLoadAsync();
                            }
                            break;
                        case ManagementCategoryFillter.ByProtocol:
                            if (this.LoadParam is not null
                                && message.TargetList.Contains(MenuType.사업관리종합정보_프로토콜구분))
                            {
                                await ReLoadAsync();
                            }
                            break;
                    }
                }
            });
            #endregion <메시지 갱신요청(새로고침) ㅁ>
            #endregion <메시지 등록 ㅁ>
        }

        /// <summary>
        /// The base teardown runs first, then both message types registered in InitMessaging are
        /// removed for this instance, so a destroyed screen no longer reacts to category or reload
        /// messages.
        /// </summary>
        public override void Destroyed()
        {
            base.Destroyed();

            #region <메시지 등록 해제 ㅁ>
            MessagingService.UnregisterAllMessages<DeliveredItemWithTarget<ManagementCategoryFilterViewModel, MenuType>>(this);
            MessagingService.UnregisterAllMessages<DataReloadRequestMessageWithTarget<MenuType>>(this);

            #endregion <메시지 등록 해제 ㅁ>

        }
        #endregion <overrides ㅁ>

        #endregion <메서드 ㅁ>
    }
}
