/*
 * Shows a category-filtered overview of remote-unit rows from the project status overview, each
 * counted by its terminated units, with chart panels, an Excel export and link commands to other
 * screens. A filter category arrives by message through the handler set up in InitMessaging and is
 * stored in SelectedCategory. That property's setter picks which of four overall view models,
 * built once in the constructor, becomes OverallSelected, and choosing a list row can replace that
 * with the row's own overview. LoadAsync queries the rows for the category held at that moment
 * into SelectedItemList, which the Excel export then reads. Every command is created lazily, is
 * always executable, and catches and logs its own exceptions, and Destroyed removes the message
 * handler that InitMessaging registered.
 */
using LanvoRix;
using BelraRia;
using FensaTia;
using EldaVio;
using DorleZo;
using CommunityToolkit.Mvvm.Input;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using System.Windows.Input;

namespace NorveVio
{
    /// <summary>
    /// Relies on the base DialogViewModel for SetProperty, Overlay, LoadParam and MessagingService,
    /// and overrides its lifecycle hooks so that messaging is registered in InitMessaging and
    /// removed again in Destroyed.
    /// </summary>
    public class RemoteUnitUnregisterTargetManagementViewModel : DialogViewModel
    {
        #region 필드
        // SidePanel
        private ManagementCategorySidePanelViewModel _sidePanelVM = null;
        /// <summary>
        /// Null until the first category message arrives; until then the constructor's default
        /// OverallByProject stays shown, because no setter mapping has run.
        /// </summary>
        private ManagementCategoryFilterViewModel _selectedCategory = null;
        /// <summary>
        /// References one of the four category view models below, a list row's payload after a row
        /// selection, or null when the category matches none of the four.
        /// </summary>
        private ProjectManagementOverallBaseDtoViewModel? _overallSelected = null;
        /// <summary>
        /// The four category view models are created once in the constructor with this view model
        /// as parent and are then reused; switching categories only changes which one
        /// OverallSelected references.
        /// </summary>
        private ProjectManagementOverallByProjectDtoViewModel? _overallByProject = null;
        private ProjectManagementOverallByCompanyDtoViewModel? _overallByCompany = null;
        private ProjectManagementOverallByCommunicationTypeDtoViewModel? _overallByCommunicationType = null;
        private ProjectManagementOverallByProtocolDtoViewModel? _overallByProtocol = null;

        //View
        private SelectableItemViewModel _selectedItem = null;
        /// <summary>
        /// Filled by LoadAsync and handed unchanged to the Excel export; it stays null until the
        /// first load has finished.
        /// </summary>
        private IEnumerable<SelectableItemViewModel> _selectedItemList = null;
        /// <summary>
        /// Set once in the constructor to five panels with fixed titles, each built with
        /// SeriseChartDataType.NONE; nothing else in this class replaces the list.
        /// </summary>
        private IEnumerable<ChartItemPanelViewModel> _chartItemList = null;
        /// <summary>
        /// Only stored and announced as changed here; no code in this class reads it to check or
        /// uncheck rows.
        /// </summary>
        private bool _isSelectedAll = false;
        #endregion // 필드

        // 생성자 / 소멸자
        #region 생성자 / 소멸자
        public RemoteUnitUnregisterTargetManagementViewModel(ViewModelBase parentViewModel = null)
            : base(parentViewModel)
        {
            WhoAmI = "원격단말기 통신해지 대상관리 VM";

            // Each overall view model gets this instance as its parent; OverallByProject is
            // created first because the next line makes it the initial OverallSelected, before any
            // category has been received.
            this.OverallByProject = new ProjectManagementOverallByProjectDtoViewModel(this);
            this.OverallSelected = OverallByProject;
            this.OverallByCompany = new ProjectManagementOverallByCompanyDtoViewModel(this);
            this.OverallByCommunicationType = new ProjectManagementOverallByCommunicationTypeDtoViewModel(this);
            this.OverallByProtocol = new ProjectManagementOverallByProtocolDtoViewModel(this);
            // 차트 패널 초기화
            ChartItemList = new List<ChartItemPanelViewModel>()
            {
                new ChartItemPanelViewModel(false, null, SeriseChartDataType.NONE){Title = "차트1", SubTitle = "서브1"},
                new ChartItemPanelViewModel(false, null, SeriseChartDataType.NONE){Title = "차트2", SubTitle = "서브2"},
                new ChartItemPanelViewModel(false, null, SeriseChartDataType.NONE){Title = "차트3", SubTitle = "서브3"},
                new ChartItemPanelViewModel(false, null, SeriseChartDataType.NONE){Title = "차트4", SubTitle = "서브4"},
                new ChartItemPanelViewModel(false, null, SeriseChartDataType.NONE){Title = "차트5", SubTitle = "서브5"},
            };
        }
        #endregion // 생성자 / 소멸자

        // 속성
        #region 속성
        /// <summary>
        /// Overall 측면패널
        /// </summary>
        public ManagementCategorySidePanelViewModel SidePanelVM
        {
            get => _sidePanelVM;
            // SetProperty stores the value and raises change notification only when the value
            // differs; every property below follows the same pattern.
            set => SetProperty(ref _sidePanelVM, value);
        }
        /// <summary>
        /// 필터 카테고리 : 설치관리 Overall 측면패널 에서 목록구분(READ)만 받아온다.
        /// </summary>
        public ManagementCategoryFilterViewModel SelectedCategory
        {
            get => _selectedCategory;
            set
            {
                // The mapping runs only when SetProperty reports a change, so setting the same
                // category again leaves an OverallSelected that a row selection chose in place.
                if (SetProperty(ref _selectedCategory, value))
                {
                    // A null filter, or a category outside the four arms, falls to the default
                    // arm, so OverallSelected becomes null; the cast gives the switch arms a
                    // common nullable type. Example: Category ByCompany selects OverallByCompany.
                    // This setter does not requery SelectedItemList; only LoadAsync does.
                    var selectedTabMenu = _selectedCategory?.Category switch
                    {
                        ManagementCategoryFillter.ByProject => this.OverallByProject,
                        ManagementCategoryFillter.ByCompany => this.OverallByCompany,
                        ManagementCategoryFillter.ByCommunicationType => this.OverallByCommunicationType,
                        ManagementCategoryFillter.ByProtocol => this.OverallByProtocol,
                        _ => (ProjectManagementOverallBaseDtoViewModel?)null
                    };

                    // Assigned even when the result is null, which clears whatever overview was
                    // shown before.
                    this.OverallSelected = selectedTabMenu;
                }
            }
        }
        /// <summary>
        /// 선택된 Overall
        /// </summary>
        public ProjectManagementOverallBaseDtoViewModel? OverallSelected
        {
            get => _overallSelected;
            // Written by the SelectedCategory setter and by OnListItemSelected; whichever runs
            // last decides what is shown.
            set => SetProperty(ref _overallSelected, value);
        }
        /// <summary>
        /// 사업 유형별
        /// </summary>
        public ProjectManagementOverallByProjectDtoViewModel? OverallByProject
        {
            get => _overallByProject;
            set => SetProperty(ref _overallByProject, value);
        }
        /// <summary>
        /// 업체 유형별
        /// </summary>
        public ProjectManagementOverallByCompanyDtoViewModel? OverallByCompany
        {
            get => _overallByCompany;
            set => SetProperty(ref _overallByCompany, value);
        }
        /// <summary>
        /// 통신 유형별
        /// </summary>
        public ProjectManagementOverallByCommunicationTypeDtoViewModel? OverallByCommunicationType
        {
            get => _overallByCommunicationType;
            set => SetProperty(ref _overallByCommunicationType, value);
        }
        /// <summary>
        /// 프로토콜 별
        /// </summary>
        public ProjectManagementOverallByProtocolDtoViewModel? OverallByProtocol
        {
            get => _overallByProtocol;
            set => SetProperty(ref _overallByProtocol, value);
        }

        /// <summary>
        /// 목록의 선택된 항목
        /// </summary>
        public SelectableItemViewModel? SelectedItem
        {
            get => _selectedItem;
            // Bound from the view; OnListItemSelected sets OverallSelected from its command
            // argument, not from this property.
            set => SetProperty(ref _selectedItem, value);
        }
        /// <summary>
        /// 목록의 선택된 항목(체크됨) 리스트
        /// </summary>
        public IEnumerable<SelectableItemViewModel>? SelectedItemList
        {
            get => _selectedItemList;
            // Replaced as a whole by LoadAsync rather than edited in place, so each load raises a
            // single change notification for the list.
            set => SetProperty(ref _selectedItemList, value);
        }
        /// <summary>
        /// 차트 패널 리스트
        /// </summary>
        public IEnumerable<ChartItemPanelViewModel>? ChartItemList
        {
            get => _chartItemList;
            set => SetProperty(ref _chartItemList, value);
        }
        /// <summary>
        /// 전체 선택
        /// </summary>
        public bool IsSelectedAll
        {
            get => _isSelectedAll;
            set => SetProperty(ref _isSelectedAll, value);
        }
        #endregion // 속성

        // 커맨드
        #region 커맨드
        private RelayCommand<IEnumerable<object>>? _listItemCheckedCommand;
        public ICommand ListItemCheckedCommand
        {
            get
            {
                // Created on first read and then cached, so every binding receives the same
                // command instance; every command getter below follows this pattern.
                if (_listItemCheckedCommand == null)
                {
                    // Receives the checked items as a sequence; its CanExecute is
                    // CanListItemChecked.
                    _listItemCheckedCommand = new RelayCommand<IEnumerable<object>>(OnListItemChecked, CanListItemChecked);
                }
                return _listItemCheckedCommand;
            }
        }
        private RelayCommand<object>? _listItemSelectedCommand;
        public ICommand ListItemSelectedCommand
        {
            get
            {
                if (_listItemSelectedCommand == null)
                {
                    _listItemSelectedCommand = new RelayCommand<object>(OnListItemSelected, CanListItemSelected);
                }
                return _listItemSelectedCommand;
            }
        }
        private RelayCommand<object>? _excelExportCommand;
        public ICommand ExcelExportCommand
        {
            get
            {
                if (_excelExportCommand == null)
                {
                    // OnExcelExport calls the export without awaiting, unlike the link handlers,
                    // which await their helpers.
                    _excelExportCommand = new RelayCommand<object>(OnExcelExport, CanExcelExport);
                }
                return _excelExportCommand;
            }
        }
        private RelayCommand<object>? _installStatusLinkCommand;
        public ICommand InstallStatusLinkCommand
        {
            get
            {
                if (_installStatusLinkCommand == null)
                {
                    _installStatusLinkCommand = new RelayCommand<object>(OnInstallStatusLink, CanInstallStatusLink);
                }
                return _installStatusLinkCommand;
            }
        }
        private RelayCommand<object>? _workBoardLinkCommand;
        public ICommand WorkBoardLinkCommand
        {
            get
            {
                if (_workBoardLinkCommand == null)
                {
                    _workBoardLinkCommand = new RelayCommand<object>(OnWorkBoardLink, CanWorkBoardLink);
                }
                return _workBoardLinkCommand;
            }
        }
        private RelayCommand<object>? _companyStatusLinkCommand;
        public ICommand CompanyStatusLinkCommand
        {
            get
            {
                if (_companyStatusLinkCommand == null)
                {
                    _companyStatusLinkCommand = new RelayCommand<object>(OnCompanyStatusLink, CanCompanyStatusLink);
                }
                return _companyStatusLinkCommand;
            }
        }
        private RelayCommand<object>? _assetManagementLinkCommand;
        public ICommand AssetManagementLinkCommand
        {
            get
            {
                if (_assetManagementLinkCommand == null)
                {
                    _assetManagementLinkCommand = new RelayCommand<object>(OnAssetManagementLink, CanAssetManagementLink);
                }
                return _assetManagementLinkCommand;
            }
        }
        private RelayCommand<object>? _unitCostManagementLinkCommand;
        public ICommand UnitCostManagementLinkCommand
        {
            get
            {
                if (_unitCostManagementLinkCommand == null)
                {
                    _unitCostManagementLinkCommand = new RelayCommand<object>(OnUnitCostManagementLink, CanUnitCostManagementLink);
                }
                return _unitCostManagementLinkCommand;
            }
        }
        private RelayCommand<object>? _unsubscribeManagementLinkCommand;
        public ICommand UnsubscribeManagementLinkCommand
        {
            get
            {
                if (_unsubscribeManagementLinkCommand == null)
                {
                    _unsubscribeManagementLinkCommand = new RelayCommand<object>(OnUnsubscribeManagementLink, CanUnsubscribeManagementLink);
                }
                return _unsubscribeManagementLinkCommand;
            }
        }
        private RelayCommand<object>? _parsingUtilLinkCommand;
        public ICommand ParsingUtilLinkCommand
        {
            get
            {
                if (_parsingUtilLinkCommand == null)
                {
                    _parsingUtilLinkCommand = new RelayCommand<object>(OnParsingUtilLink, CanParsingUtilLink);
                }
                return _parsingUtilLinkCommand;
            }
        }
        private RelayCommand<IEnumerable<object>>? _projectCheckedCommand;
        public ICommand ProjectCheckedCommand
        {
            get
            {
                if (_projectCheckedCommand == null)
                {
                    // Like the list check command, it receives the checked projects as a sequence
                    // of objects.
                    _projectCheckedCommand = new RelayCommand<IEnumerable<object>>(OnProjectChecked, CanProjectChecked);
                }
                return _projectCheckedCommand;
            }
        }
        private RelayCommand<object>? _projectSelectedCommand;
        public ICommand ProjectSelectedCommand
        {
            get
            {
                if (_projectSelectedCommand == null)
                {
                    _projectSelectedCommand = new RelayCommand<object>(OnProjectSelected, CanProjectSelected);
                }
                return _projectSelectedCommand;
            }
        }
        #region ListItemChecked
        /// <summary>
        /// Always true, so the command is never disabled and the guard in OnListItemChecked never
        /// returns early; every other Can method below also returns true.
        /// </summary>
        private bool CanListItemChecked(IEnumerable<object> obj)
        {
            return true;
        }
        /// <summary>
        /// Only logs the checked items; SelectedItemList is not changed here and is filled only by
        /// LoadAsync.
        /// </summary>
        private void OnListItemChecked(IEnumerable<object> obj)
        {
            try
            {
                // Uses the same predicate as the command, so a direct call to this handler obeys
                // it too; each handler below repeats this guard.
                if (!CanListItemChecked(obj))
                {
                    return;
                }

                LogUtil.AddLog($"목록 항목 체크: obj={obj}");
            }
            catch (Exception ex)
            {
                // The exception is logged at ERROR level with its type, message and stack trace
                // and is not rethrown; every command handler in this class ends with the same
                // catch.
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);
            }
        }
        #endregion // ListItemChecked
        #region ListItemSelected
        private bool CanListItemSelected(object obj)
        {
            return true;
        }
        /// <summary>
        /// Only an argument of type
        /// SelectableItemViewModel&lt;ProjectManagementOverallBaseDtoViewModel&gt; changes
        /// OverallSelected; any other argument, including null, is only logged.
        /// </summary>
        private void OnListItemSelected(object obj)
        {
            try
            {
                if (!CanListItemSelected(obj))
                {
                    return;
                }

                LogUtil.AddLog($"목록 항목 선택: obj={obj}");
                // The selected row's overview is the one shown.
                if (obj is SelectableItemViewModel<ProjectManagementOverallBaseDtoViewModel> item) OverallSelected = item.Payload;
            }
            catch (Exception ex)
            {
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);
            }
        }
        #endregion // ListItemSelected
        #region ExcelExport
        private bool CanExcelExport(object obj)
        {
            return true;
        }
        /// <summary>
        /// The listed rows' overviews go to the project status overview's Excel sheet.
        /// </summary>
        private void OnExcelExport(object obj)
        {
            try
            {
                if (!CanExcelExport(obj))
                {
                    return;
                }

                LogUtil.AddLog($"엑셀 내보내기: obj={obj}");
                // The category is null when no filter message has arrived yet, and
                // SelectedItemList is null before the first load completes; both are passed on
                // unchanged.
                ProjectManagementOverallRows.ExcelExport(SelectedCategory?.Category, SelectedItemList);
            }
            catch (Exception ex)
            {
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);
            }
        }
        #endregion // ExcelExport
        #region InstallStatusLink
        private bool CanInstallStatusLink(object obj)
        {
            return true;
        }
        /// <summary>
        /// The link commands from here on open for the selected row's overview the screen that the project status
        /// overview's same-named link opens for a row of its category (the company status link has none and only
        /// logs).
        /// </summary>
        private async void OnInstallStatusLink(object obj)
        {
            try
            {
                if (!CanInstallStatusLink(obj))
                {
                    return;
                }

                LogUtil.AddLog($"설치 현황 링크: obj={obj}");
                // Overlay comes from the base and the raw command argument is forwarded untouched.
                // Because the handler is async void, the command cannot await it, and the await
                // inside the try makes a faulted link task land in the catch below instead of
                // escaping.
                await ProjectManagementOverallRows.InstallStatusLinkAsync(Overlay, obj);
            }
            catch (Exception ex)
            {
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);
            }
        }
        #endregion // InstallStatusLink
        #region WorkBoardLink
        private bool CanWorkBoardLink(object obj)
        {
            return true;
        }
        private async void OnWorkBoardLink(object obj)
        {
            try
            {
                if (!CanWorkBoardLink(obj))
                {
                    return;
                }

                LogUtil.AddLog($"업무게시판 링크: obj={obj}");
                // Forwards Overlay and the argument in the same way as the install status link,
                // but to the work board helper.
                await ProjectManagementOverallRows.WorkBoardLinkAsync(Overlay, obj);
            }
            catch (Exception ex)
            {
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);
            }
        }
        #endregion // WorkBoardLink
        #region CompanyStatusLink
        private bool CanCompanyStatusLink(object obj)
        {
            return true;
        }
        private void OnCompanyStatusLink(object obj)
        {
            try
            {
                if (!CanCompanyStatusLink(obj))
                {
                    return;
                }

                LogUtil.AddLog($"업체별 현황 링크: obj={obj}");
            }
            catch (Exception ex)
            {
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);
            }
        }
        #endregion // CompanyStatusLink
        #region AssetManagementLink
        private bool CanAssetManagementLink(object obj)
        {
            return true;
        }
        /// <summary>
        /// The asset, unit cost and unsubscribe link handlers differ only in the helper they await
        /// and the log text they write.
        /// </summary>
        private async void OnAssetManagementLink(object obj)
        {
            try
            {
                if (!CanAssetManagementLink(obj))
                {
                    return;
                }

                LogUtil.AddLog($"단말기 자산 관리 링크: obj={obj}");
                await ProjectManagementOverallRows.AssetManagementLinkAsync(Overlay, obj);
            }
            catch (Exception ex)
            {
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);
            }
        }
        #endregion // AssetManagementLink
        #region UnitCostManagementLink
        private bool CanUnitCostManagementLink(object obj)
        {
            return true;
        }
        private async void OnUnitCostManagementLink(object obj)
        {
            try
            {
                if (!CanUnitCostManagementLink(obj))
                {
                    return;
                }

                LogUtil.AddLog($"단가 관리 링크: obj={obj}");
                await ProjectManagementOverallRows.UnitCostManagementLinkAsync(Overlay, obj);
            }
            catch (Exception ex)
            {
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);
            }
        }
        #endregion // UnitCostManagementLink
        #region UnsubscribeManagementLink
        private bool CanUnsubscribeManagementLink(object obj)
        {
            return true;
        }
        private async void OnUnsubscribeManagementLink(object obj)
        {
            try
            {
                if (!CanUnsubscribeManagementLink(obj))
                {
                    return;
                }

                LogUtil.AddLog($"해지관리 링크: obj={obj}");
                await ProjectManagementOverallRows.UnsubscribeManagementLinkAsync(Overlay, obj);
            }
            catch (Exception ex)
            {
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);
            }
        }
        #endregion // UnsubscribeManagementLink
        #region ParsingUtilLink
        private bool CanParsingUtilLink(object obj)
        {
            return true;
        }
        private async void OnParsingUtilLink(object obj)
        {
            try
            {
                if (!CanParsingUtilLink(obj))
                {
                    return;
                }

                LogUtil.AddLog($"파싱 유틸 링크: obj={obj}");
                // Unlike the other links, this one also hands the helper this view model, along
                // with Overlay and the argument.
                await ProjectManagementOverallRows.ParsingUtilLinkAsync(Overlay, this, obj);
            }
            catch (Exception ex)
            {
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);
            }
        }
        #endregion // ParsingUtilLink
        #region ProjectChecked
        private bool CanProjectChecked(IEnumerable<object> obj)
        {
            return true;
        }
        /// <summary>
        /// Only logs the checked projects; no project state is kept by this class.
        /// </summary>
        private void OnProjectChecked(IEnumerable<object> obj)
        {
            try
            {
                if (!CanProjectChecked(obj))
                {
                    return;
                }

                LogUtil.AddLog($"프로젝트 체크: obj={obj}");
            }
            catch (Exception ex)
            {
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);
            }
        }
        #endregion // ProjectChecked
        #region ProjectSelected
        private bool CanProjectSelected(object obj)
        {
            return true;
        }
        /// <summary>
        /// Only logs the selected project; unlike OnListItemSelected, it does not touch
        /// OverallSelected.
        /// </summary>
        private void OnProjectSelected(object obj)
        {
            try
            {
                if (!CanProjectSelected(obj))
                {
                    return;
                }

                LogUtil.AddLog($"프로젝트 선택: obj={obj}");
            }
            catch (Exception ex)
            {
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);
            }
        }
        #endregion // ProjectSelected
        #endregion // 커맨드

        // 초기화 / 해제
        #region 초기화 / 해제
        #region 뷰모델 초기화
        public override void InitiaizeVM([CallerMemberName] string caller = "")
        {
            // Only defers to the base; this class adds nothing of its own to initialization, reset
            // or close handling.
            base.InitiaizeVM(caller);
        }
        public override async Task LoadAsync(object? loadParam = null, [CallerMemberName] string caller = "")
        {
            // The base load finishes first. SelectedCategory is read only afterwards, so a load
            // that runs before any category message queries with a null category.
            await base.LoadAsync(loadParam, caller);

            // The chosen category's rows of the project status overview, each with its terminated (해지) units.
            SelectedItemList = await ProjectManagementOverallRows.QueryAsync(SelectedCategory?.Category, i => i.UnsubscribeCount);
        }
        public override async Task ReLoadAsync(object? loadParam = null, [CallerMemberName] string caller = "")
        {
            // The base reload is awaited, so this method's task completes with the reload and
            // carries its exceptions. The caller's loadParam is forwarded; when none is given,
            // the stored LoadParam is used.
            await base.ReLoadAsync(loadParam ?? LoadParam, caller);
        }
        public override void ResetVM([CallerMemberName] string caller = "")
        {
            base.ResetVM(caller);
        }
        #endregion // 뷰모델 초기화
        #region 메신저 초기화
        public override void InitMessaging([CallerMemberName] string caller = "")
        {
            base.InitMessaging(caller);
            // Destroyed unregisters through this same service reference.
            MessagingService = MessagingManager.Instance;

            // The handler receives every category filter message together with its target menus;
            // the registration is tied to this instance, which Destroyed uses to remove it.
            MessagingService.RegisterMessage<DeliveredItemWithTarget<ManagementCategoryFilterViewModel, MenuType>>(this, (recipient, message) =>
            {
                LogUtil.AddLog($"recipient={recipient} / sender={message.Sender} / message={message} / ClassInstanceID={ClassInstanceID}", LogType.DEBUG);
                // Messages are ignored unless their target list names this menu, so a filter sent
                // only to other menus leaves this screen alone. An accepted payload goes through
                // the SelectedCategory setter, which swaps OverallSelected. Example: a ByProtocol
                // filter that targets this menu makes OverallSelected OverallByProtocol.
                if (message != null && !message.TargetList.IsNullOrEmpty() && message.TargetList.Contains(MenuType.원격단말기통신해지대상관리))
                {
                    SelectedCategory = message.Payload;
                }
            });
        }
        #endregion // 메신저 초기화
        #region 뷰모델/메신저 해제
        public override void Destroyed()
        {
            base.Destroyed();

            // Runs after the base teardown and removes only this message type's registrations for
            // this instance.
            MessagingService.UnregisterAllMessages<DeliveredItemWithTarget<ManagementCategoryFilterViewModel, MenuType>>(this);
        }
        protected override void OnCloseRequested()
        {
            base.OnCloseRequested();
        }
        #endregion // 뷰모델/메신저 해제
        #endregion // 초기화 / 해제
    }
}
