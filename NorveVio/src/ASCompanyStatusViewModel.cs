/*
 * Sets up the dialog that lists customers (수용가) with their device AS company settings, and turns
 * the user's project choice into query parameters. The constructor builds everything in a fixed
 * order: the query parameter object and its commands, the reset query filter and its project list,
 * the AS company choices, the paged customer list with its filter and weak event handlers, the
 * column filter and selector, the per-site titles and frozen columns, and finally the side panel.
 * The paged list loads its rows through the main view model's data query delegate, using the query
 * parameter object as its parameter. Changing SelectedTargetProject rewrites the project fields of
 * that same object and assigns it to LoadParam.
 */
using LanvoRix;
using FensaTia;
using FensaTia.Localization;
using EldaVio;
using PellaRen;
using JalbeNex;
using DorleZo;
using CommunityToolkit.Mvvm.Input;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace NorveVio
{
    public partial class ASCompanyStatusViewModel : DialogViewModel
    {
        #region Properties
        /// <summary>
        /// Shared application-wide instance. The constructor reads the user info, customer site,
        /// company list and data query delegate from it.
        /// </summary>
        public ViewModelMain MainVM { get; set; }
        /// <summary>
        /// Comes from the main view model's app config. The project setter reads its AsCompanyRole
        /// flag to decide how an "all projects" choice is sent to the query.
        /// </summary>
        public UserItemInfo UserInfo { get; set; }

        /// <summary>
        /// Comes from the query filter's current item after the constructor resets it. It can mix
        /// dummy entries (IsDummy or IsSelectAllDummy) with real projects that carry a Payload.
        /// </summary>
        private IEnumerable<TreeViewItemByProjectInfoViewModel> _targetProjectList;
        public IEnumerable<TreeViewItemByProjectInfoViewModel> TargetProjectList
        {
            get { return _targetProjectList; }
            set { SetProperty(ref _targetProjectList, value); }
        }

        private TreeViewItemByProjectInfoViewModel _selectedTargetProject;
        /// <summary>
        /// Selected entry of TargetProjectList. The setter converts it into SelectedProjectId and
        /// IsProjectAllSelected on QueryParameterVM, so QueryParameterVM and UserInfo must already
        /// be set before any selection arrives.
        /// </summary>
        public TreeViewItemByProjectInfoViewModel SelectedTargetProject
        {
            get { return _selectedTargetProject; }
            set
            {
                // SetProperty returns false when the value is unchanged, so choosing the same
                // entry again leaves the query parameters alone.
                if (SetProperty(ref _selectedTargetProject, value))
                {
                    if (_selectedTargetProject is not null)
                    {
                        // A dummy entry or the "select all" entry means all projects, shown as
                        // project id 0 with the all-selected flag set.
                        if (_selectedTargetProject.IsDummy || _selectedTargetProject.IsSelectAllDummy)
                        {
                            QueryParameterVM.SelectedProjectId = 0;
                            QueryParameterVM.IsProjectAllSelected = true;
                            // For AS company users an "all" choice still carries a real project
                            // id. For example, with [select-all dummy, project 12, project 7] the
                            // query gets SelectedProjectId 12 and IsProjectAllSelected true. If no
                            // real project exists, the id stays 0.
                            if (UserInfo.AsCompanyRole)
                            {
                                var first = TargetProjectList.Where(i => i.Payload is not null && !i.IsDummy && !i.IsSelectAllDummy).FirstOrDefault();
                                if (first is not null)
                                {
                                    QueryParameterVM.SelectedProjectId = first.Payload.ProjectId;
                                }
                            }
                        }
                        else
                        {
                            // A real entry selects exactly its own project. This relies on any
                            // non-dummy entry having a Payload.
                            QueryParameterVM.SelectedProjectId = _selectedTargetProject.Payload.ProjectId;
                            QueryParameterVM.IsProjectAllSelected = false;

                        }
                    }
                    else
                    {
                        // Clearing the selection (null) is treated the same as choosing all
                        // projects, but without the AS company role adjustment.
                        QueryParameterVM.SelectedProjectId = 0;
                        QueryParameterVM.IsProjectAllSelected = true;
                    }

                    // Runs only after an actual change, and assigns the same QueryParameterVM
                    // instance, now holding the updated project fields, as the load parameter.
                    LoadParam = QueryParameterVM;
                }
            }
        }

        /// <summary>
        /// Owns the query filter, the selected project fields and the query and Excel export
        /// commands. The constructor creates it with this view model as owner.
        /// </summary>
        private ASCompanyStatusQueryParameterDtoViewModel _queryParameterVM;
        public ASCompanyStatusQueryParameterDtoViewModel QueryParameterVM
        {
            get { return _queryParameterVM; }
            set { SetProperty(ref _queryParameterVM, value); }
        }
        /// <summary>
        /// The constructor sets it to true.
        /// </summary>
        private bool _isPhotoExportByPeriodLinkEnabled;
        public bool IsPhotoExportByPeriodLinkEnabled
        {
            get { return _isPhotoExportByPeriodLinkEnabled; }
            set { SetProperty(ref _isPhotoExportByPeriodLinkEnabled, value); }
        }
        /// <summary>
        /// The constructor sets it to a SubPanelSuyonggaInfoViewModel for the current customer
        /// site.
        /// </summary>
        private SubPanelViewModel _subPanelVM;
        public SubPanelViewModel SubPanelVM
        {
            get { return _subPanelVM; }
            set { SetProperty(ref _subPanelVM, value); }
        }
        /// <summary>
        /// Copied from the main view model. It selects the branch of the constructor's site switch.
        /// </summary>
        private ServerCode _customerSite;
        public ServerCode CustomerSite
        {
            get { return _customerSite; }
            set { SetProperty(ref _customerSite, value); }
        }
        private string _customerSiteName;
        public string CustomerSiteName
        {
            get { return _customerSiteName; }
            set { SetProperty(ref _customerSiteName, value); }
        }
        private bool _asCompanyRole;
        public bool AsCompanyRole
        {
            get { return _asCompanyRole; }
            set { SetProperty(ref _asCompanyRole, value); }
        }
        /// <summary>
        /// Every branch of the constructor's site switch sets this to AS업체설정현황_단말기.
        /// </summary>
        private QueryFilterGroupType _queryFilterGroup;
        public QueryFilterGroupType QueryFilterGroup
        {
            get { return _queryFilterGroup; }
            set { SetProperty(ref _queryFilterGroup, value); }
        }


        private ColumnSelectorViewModel _columnSelectorVM;

        private bool _columnSelectorVisible;
        private bool _showBookMarkGroupPopup;
        private bool _hasOnlyRemoveItems;


        private IEnumerable<SuyonggaTotalInfoDtoViewModel> _suyonggaInfoListToBookmarkAdd;
        private IEnumerable<SuyonggaTotalInfoDtoViewModel> _suyonggaInfoListToBookmarkRemove;

        private bool _isShowMemoEnabled;
        private bool _isRegisterMemoEnabled;
        private bool _isASCompanySetEnabled;
        private bool _isRegisterASEnabled;
        private bool _isInstallDoneManagementEnabled;
        private bool _isInstallChangeManagementEnabled;

        private bool _isRemoteUnitDumpAsNotAvailableEnabled;
        private bool _isRemoteUnitDumpAsLostEnabled;
        private bool _isRemoteUnitInstallCancelRetrieveEnabled;

        /// <summary>
        /// Backing field for the paged customer row list. The constructor creates it only when it
        /// is still null.
        /// </summary>
        private ItemsControlViewModel<ASCompanyStatusQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel> _suyonggaTotalInfoListVM;


        private SuyonggaTotalInfoDtoViewModel _selectedSuyongga;

        private bool _hasSingleSuyongga;



        private PaginationQueryItemViewModel<ASCompanyStatusQueryParameterDtoViewModel> _lastPageQueryParam;

        private ItemsControlViewModel<object, DataColumnItem> _dataGridColumnFilterListVM;

        private IEnumerable<DataColumnType> _checkedDataGridColumnTypeList;

        private bool _showInstallInfoManagementPopUp;
        private bool _installInfoManagementPopUpStatusAsNew;

        private bool _showASCompanySelectPopUp;
        private bool _isASCompanySelectAllPopUp;
        /// <summary>
        /// Filled in the constructor with companies from the main view model, one per CompanyId,
        /// sorted by name.
        /// </summary>
        private ObservableCollection<CompanyInfoDtoViewModel> _aSCompanyList;
        private CompanyInfoDtoViewModel _selectedASCompany;
        /// <summary>
        /// Default title for the AS company selection popup.
        /// </summary>
        private string _aSCompanySelectPopUpTitle = "단말기 AS업체 선택(선택 수용가 설정)";

        #endregion Properties

        #region Commands

        private RelayCommand<object> _selectColumnCommand;

        private RelayCommand<object> _applyInterestSuyonggaCommand;

        private RelayCommand<object> _showMemoCommand;

        private RelayCommand<object> _excelExportCommand;
        private ICommand _overallBySuyonggaWithRemoteUnitCommand;


        private RelayCommand<object> _registerMemoCommand;
        private RelayCommand<object> _aSCompanySetCommand;
        private RelayCommand<object> _aSCompanySetAllCommand;
        private RelayCommand<object> _aSCompanySaveCommand;
        private RelayCommand<object> _registerASCommand;
        private RelayCommand<object> _registerASHistoryCommand;

        private RelayCommand<object> _installInfoManagementViewCommand;
        private RelayCommand<object> _installInfoManagementByRemoteUnitInstallViewCommand;
        private RelayCommand<object> _installInfoManagementByInstallInfoDetailCommand;
        private RelayCommand<object> _installInfoManagementByASProcessCommand;
        private RelayCommand<object> _installInfoManagementByInstallChangeRequestCommand;
        private RelayCommand<object> _installInfoManagementByInstallInfoChangeCommand;

        private RelayCommand<object> _remoteUnitDumpAsNotAvailableCommand;
        private RelayCommand<object> _remoteUnitDumpAsLostCommand;
        private RelayCommand<object> _remoteUnitInstallCancelRetrieveCommand;

        private RelayCommand<object> _projectProhibitCommand;

        private RelayCommand<object> _queryCommand;


        private RelayCommand<object> _projectSelectionChangedCommand;
        private RelayCommand<object> _photoExportByPeriodLinkCommand;

        /// <summary>
        /// Static, so this command field is shared by every instance of this view model rather than
        /// held per dialog.
        /// </summary>
        private static RelayCommand<object> _testCommand;

        private List<Dictionary<string,string>> _dics= new List<Dictionary<string, string>>();
        /// <summary>
        /// Column header titles start from localized resources. The constructor's site switch
        /// overrides some of them, and any title a branch does not set keeps this initial value.
        /// </summary>
        private string _projectNameTitle =Res.common_Project;
        private string _companyTitle = Res.common_CompanyName;
        private string _suyonggaNameTitle = Res.common_SuyonggaName;
        private string _customerNumberTitle = Res.common_CustomerNumber;
        private string _suyonggaManagementNumberTitle = Res.common_SuyonggaNumber;
        private string _suyonggaThingNumberTitle = Res.common_ThingNumber;
        private string _siGunGuTitle =Res.common_SiGunGu;
        private string _addressTitle =Res.common_Address;
        private string _manufacturerCompanyTitle =Res.common_Manufacturer;
        private string _meterUnitNumberTitle = Res.common_MeterUnitNumber;
        private string _caliberTypeTitle = Res.common_Caliber;
        private string _meterUnitTypeTitle = Res.common_MeterUnitType;
        private string _meterCategoryTitle = Res.common_Classification;
        private string _meterUnitReplaceDateTitle = Res.common_MeterUnitReplaceDateTime;
        private string _faucetStatusTitle = Res.common_ControlCode;
        private string _businessSectorTitle = Res.common_BusinessSector;
        /// <summary>
        /// Fixed text rather than a resource string, and no site branch changes it.
        /// </summary>
        private string _remoteUnitUniqueIdTitle = "IMEI/UUID";
        private string _remoteUnitTypeTitle = Res.common_RemoteUnitType;
        private string _remoteUnitInstallDateTitle = Res.common_RemoteUnitInstallDateTime;
        private string _commTypeTitle = Res.common_CommunicationType;
        private string _buildStatusTitle =Res.common_BuildStatus;
        private string _blockTitle = Res.common_Block;

        /// <summary>
        /// Each title setter raises change notification, so headers bound to these properties pick
        /// up the site-specific values assigned in the constructor.
        /// </summary>
        public string ProjectNameTitle
        {
            get { return _projectNameTitle; }
            set { SetProperty(ref _projectNameTitle, value); }
        }
        public string CompanyTitle
        {
            get { return _companyTitle; }
            set { SetProperty(ref _companyTitle, value); }
        }
        public string SuyonggaNameTitle
        {
            get { return _suyonggaNameTitle; }
            set { SetProperty(ref _suyonggaNameTitle, value); }
        }
        public string CustomerNumberTitle
        {
            get { return _customerNumberTitle; }
            set { SetProperty(ref _customerNumberTitle, value); }
        }
        public string SuyonggaManagementNumberTitle
        {
            get { return _suyonggaManagementNumberTitle; }
            set { SetProperty(ref _suyonggaManagementNumberTitle, value); }
        }
        public string SuyonggaThingNumberTitle
        {
            get { return _suyonggaThingNumberTitle; }
            set { SetProperty(ref _suyonggaThingNumberTitle, value); }
        }
        public string SiGunGuTitle
        {
            get { return _siGunGuTitle; }
            set { SetProperty(ref _siGunGuTitle, value); }
        }
        public string AddressTitle
        {
            get { return _addressTitle; }
            set { SetProperty(ref _addressTitle, value); }
        }
        public string ManufacturerCompanyTitle
        {
            get { return _manufacturerCompanyTitle; }
            set { SetProperty(ref _manufacturerCompanyTitle, value); }
        }
        public string MeterUnitNumberTitle
        {
            get { return _meterUnitNumberTitle; }
            set { SetProperty(ref _meterUnitNumberTitle, value); }
        }

        /// <summary>
        /// Starts as an empty sequence rather than null, so enumerating it before any assignment
        /// yields no items instead of failing.
        /// </summary>
        private IEnumerable<SuyonggaTotalInfoDtoViewModel> _asCompanyTargetSuyonggaList = Enumerable.Empty<SuyonggaTotalInfoDtoViewModel>();

        #endregion Commands


        /// <summary>
        /// The steps run in a required order. The query parameters must exist before the filter is
        /// reset and the project list read. The customer list must exist before the site switch
        /// sets its frozen column count.
        /// </summary>
        public ASCompanyStatusViewModel(ViewModelBase parentViewModel = null) : base(parentViewModel)
        {
            WhoAmI = "단말기 AS업체 설정현황 VM";
            MainVM = ViewModelMain.Instance;
            UserInfo = MainVM.AppConfig.UserInfo;
            TitleText = "단말기 AS업체 설정현황";
        
            CustomerSite = MainVM.CustomerSite;
            CustomerSiteName = MainVM.CustomerSiteName;
            IsPhotoExportByPeriodLinkEnabled = true;

            // The query parameter object is created only when none is set yet. Its query and
            // export commands point at this view model's commands, so those actions in its part of
            // the UI run here.
            if (QueryParameterVM is null)
            {
                QueryParameterVM = new ASCompanyStatusQueryParameterDtoViewModel(this);
                QueryParameterVM.QueryCommand = QueryCommand;
                QueryParameterVM.ExcelExportCommand = ExcelExportCommand;
            }

            //둘 다 QueryFilterGroup 기본 설정
            QueryParameterVM.QueryFilterVM.ResetFilter(QueryFilterGroupType.NONE, false);
            // Read after ResetFilter so the list reflects the reset filter item. This reset uses
            // group NONE, while the site switch later sets QueryFilterGroup.
            TargetProjectList = QueryParameterVM.QueryFilterVM.CurrentQueryFilterItem.TargetProjectList;


            #region 업체 설정
            // DistinctBy keeps the first entry for each CompanyId, then the result is sorted by
            // CompanyName. For example, [(3,"B"),(1,"A"),(3,"B2")] becomes [(1,"A"),(3,"B")]. With
            // no companies the list stays empty and SelectedASCompany becomes null.
            ASCompanyList = new ObservableCollection<CompanyInfoDtoViewModel>();
            var tempCompanyList = MainVM.ManufacturerCompanyByRemoteUnitList.DistinctBy(i => i.CompanyId).OrderBy(i => i.CompanyName).ToList();
            if (!tempCompanyList.IsNullOrEmpty())
            {
                ASCompanyList.AddRange(tempCompanyList);
            }

            SelectedASCompany = ASCompanyList.FirstOrDefault();
            #endregion 업체 설정



            // Rows are titled by SuyonggaTitle and categorized by SuyonggaNumber, with a null
            // number turned into an empty category. Pages are fetched through the main view
            // model's ASCompanyStatus query delegate.
            if (SuyonggaTotalInfoListVM is null)
            {
                SuyonggaTotalInfoListVM = new ItemsControlViewModel<ASCompanyStatusQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>(this)
                {
                    IsTitleVisible = false,
                    GetItemDisplayNameDelegate = (SuyonggaTotalInfoDtoViewModel item) => { return item.SuyonggaInfo.SuyonggaTitle; },
                    GetItemCategoryDelegate = (SuyonggaTotalInfoDtoViewModel item) => { return item.SuyonggaInfo.SuyonggaNumber ?? ""; },
                    ShowMessagePopup = true,
                    PageQueryDelegate = MainVM.DataQueryMaintenanceManagementASCompanyStatus, //데이터를 가져오는 함수
                };

                // The keyword match is a case-insensitive substring test on SuyonggaTitle, using
                // lower-cased copies of both. For example, keyword "Apt" keeps "Sunrise APT 101".
                // A blank keyword or a null item always passes.
                SuyonggaTotalInfoListVM.Filter = (SuyonggaTotalInfoDtoViewModel obj) =>
                {
                    if (obj is not null)
                    {
                        string searchKeyword = SuyonggaTotalInfoListVM.SearchKeyword;
                        if (string.IsNullOrWhiteSpace(searchKeyword))
                        {
                            return true;
                        }
                        searchKeyword = searchKeyword.ToLower();
                        return (obj.SuyonggaInfo.SuyonggaTitle.ToLower().Contains(searchKeyword));
                    }
                    return true;
                };

                // The list is initialized before loading starts. LoadAsync is called without
                // awaiting, so the constructor continues while the load runs.
                SuyonggaTotalInfoListVM.InitiaizeVM();

                SuyonggaTotalInfoListVM.LoadAsync();

                // Passes this view model's memo command to the list so it can be invoked from the
                // list.
                SuyonggaTotalInfoListVM.ShowMemoCommand = ShowMemoCommand;

                // The handlers are attached through WeakEventManager, so the list holds only weak
                // references to this view model. Event names are given as strings, so renaming an
                // event on the list breaks this at run time, not at compile time.
                WeakEventManager<ItemsControlViewModel<ASCompanyStatusQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>, EventArgs>.AddHandler(SuyonggaTotalInfoListVM, "ItemsLoaded", ItemsLoaded);
                WeakEventManager<ItemsControlViewModel<ASCompanyStatusQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>, NotifyCollectionChangedEventArgs>.AddHandler(SuyonggaTotalInfoListVM, "ItemCollectionChanged", ItemCollectionChanged);
                WeakEventManager<ItemsControlViewModel<ASCompanyStatusQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>, ItemsControlViewModel<ASCompanyStatusQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>.ItemSelectionChangedEventArgs>.AddHandler(SuyonggaTotalInfoListVM, "ItemSelectionChanged", ItemSelectionChanged);
                WeakEventManager<ItemsControlViewModel<ASCompanyStatusQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>, ItemsControlViewModel<ASCompanyStatusQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>.ItemSelectionChangedEventArgs>.AddHandler(SuyonggaTotalInfoListVM, "ItemCheckedChanged", ItemCheckedChanged);
                WeakEventManager<ItemsControlViewModel<ASCompanyStatusQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>, ItemsControlViewModel<ASCompanyStatusQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>.CellSelectionChangedEventArgs>.AddHandler(SuyonggaTotalInfoListVM, "SelectedCellCollectionChanged", SelectedCellCollectionChanged);
                WeakEventManager<ItemsControlViewModel<ASCompanyStatusQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>, ItemsControlViewModel<ASCompanyStatusQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>.CellDoubleClickEventArgs>.AddHandler(SuyonggaTotalInfoListVM, "CellDoubleClick", CellDoubleClick);
                WeakEventManager<ItemsControlViewModel<ASCompanyStatusQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>, BookMarkStatusChangedEventArgs>.AddHandler(SuyonggaTotalInfoListVM, "BookMarkStatusChanged", BookMarkStatusChanged);

                // Uses the list's current selection payload, or null when nothing is selected.
                SelectedSuyongga = SuyonggaTotalInfoListVM.SelectedItem?.Payload;
            }

            // The column selector is given the same column filter list instance, so choices made
            // in the selector apply to the 설치현황상세내역 columns. Its height is fixed at 400.
            DataGridColumnFilterListVM = CreateDataGridColumnFilterListViewModel(DataGridColumnFilterTarget.설치현황상세내역);

            ColumnSelectorVM = new ColumnSelectorViewModel(this) { DataGridColumnFilterListVM = DataGridColumnFilterListVM, ColumnSelectorHeight = 400 };

            // Each branch sets the same QueryFilterGroup and differs only in header titles and
            // frozen column count. 인천 and default freeze 6 columns and use the faucet status
            // title. All other branches freeze 8 columns and use the control code title.
            switch (CustomerSite)
            {
                // 인천 is the only branch that also sets CustomerNumberTitle.
                case ServerCode.인천:
                case ServerCode.인천_외부:
                    {
                        QueryFilterGroup = QueryFilterGroupType.AS업체설정현황_단말기;

                        CustomerNumberTitle = Res.common_CustomerNumber;
                        SuyonggaManagementNumberTitle = Res.common_SuyonggaNumber;
                        MeterUnitNumberTitle = Res.common_MeterUnitNumber;
                        MeterUnitTypeTitle = Res.common_Type2;
                        MeterCategoryTitle = Res.common_Classification;
                        FaucetStatusTitle = Res.common_FaucetStatus;

                        // Number of leading list columns kept frozen for this site.
                        SuyonggaTotalInfoListVM.FrozenColumnCount = 6;

                        break;
                    }
                // 부천, 시흥 and 시연 assign identical titles: suyongga number, meter unit number,
                // Type2, classification and control code.
                case ServerCode.부천:
                case ServerCode.부천_외부:
                case ServerCode.부천_운영:
                    {
                        QueryFilterGroup = QueryFilterGroupType.AS업체설정현황_단말기;

                        SuyonggaManagementNumberTitle = Res.common_SuyonggaNumber;
                        MeterUnitNumberTitle = Res.common_MeterUnitNumber;
                        MeterUnitTypeTitle = Res.common_Type2;
                        MeterCategoryTitle = Res.common_Classification;
                        FaucetStatusTitle = Res.common_ControlCode;

                        SuyonggaTotalInfoListVM.FrozenColumnCount = 8;

                        break;
                    }
                case ServerCode.시흥:
                case ServerCode.시흥_외부:
                    {
                        QueryFilterGroup = QueryFilterGroupType.AS업체설정현황_단말기;

                        SuyonggaManagementNumberTitle = Res.common_SuyonggaNumber;
                        MeterUnitNumberTitle = Res.common_MeterUnitNumber;
                        MeterUnitTypeTitle = Res.common_Type2;
                        MeterCategoryTitle = Res.common_Classification;
                        FaucetStatusTitle = Res.common_ControlCode;

                        SuyonggaTotalInfoListVM.FrozenColumnCount = 8;

                        break;
                    }
                // 고양, 구리, 충주, 안성 and the 개발서버/포팅서버 pair assign identical titles: management
                // number, unique number, Type, MeterUnitType2 and control code.
                case ServerCode.고양:
                case ServerCode.고양_외부:
                case ServerCode.고양_DMZ:
                    {
                        QueryFilterGroup = QueryFilterGroupType.AS업체설정현황_단말기;

                        SuyonggaManagementNumberTitle = Res.common_ManagementNumber;
                        MeterUnitNumberTitle = Res.common_UniqueNumber;
                        MeterUnitTypeTitle = Res.common_Type;
                        MeterCategoryTitle = Res.common_MeterUnitType2;
                        FaucetStatusTitle = Res.common_ControlCode;

                        SuyonggaTotalInfoListVM.FrozenColumnCount = 8;

                        break;
                    }
                case ServerCode.구리:
                case ServerCode.구리_외부:
                case ServerCode.구리_DMZ:
                    {
                        QueryFilterGroup = QueryFilterGroupType.AS업체설정현황_단말기;

                        SuyonggaManagementNumberTitle = Res.common_ManagementNumber;
                        MeterUnitNumberTitle = Res.common_UniqueNumber;
                        MeterUnitTypeTitle = Res.common_Type;
                        MeterCategoryTitle = Res.common_MeterUnitType2;
                        FaucetStatusTitle = Res.common_ControlCode;

                        SuyonggaTotalInfoListVM.FrozenColumnCount = 8;
                        break;
                    }

                case ServerCode.충주:
                case ServerCode.충주_외부:
                    {
                        QueryFilterGroup = QueryFilterGroupType.AS업체설정현황_단말기;

                        SuyonggaManagementNumberTitle = Res.common_ManagementNumber;
                        MeterUnitNumberTitle = Res.common_UniqueNumber;
                        MeterUnitTypeTitle = Res.common_Type;
                        MeterCategoryTitle = Res.common_MeterUnitType2;
                        FaucetStatusTitle = Res.common_ControlCode;

                        SuyonggaTotalInfoListVM.FrozenColumnCount = 8;
                        break;
                    }
                case ServerCode.담양:
                case ServerCode.담양_외부:
                    {
                        // BELREVIO sites use the plain type title together with the meter-unit
                        // category title. The other 8-column groups pair Type2 with
                        // Classification, or Type with MeterUnitType2.
                        QueryFilterGroup = QueryFilterGroupType.AS업체설정현황_단말기;

                        SuyonggaManagementNumberTitle = Res.common_SuyonggaNumber;
                        MeterUnitNumberTitle = Res.common_MeterUnitNumber;
                        MeterUnitTypeTitle = Res.common_Type;
                        MeterCategoryTitle = Res.common_MeterUnitCategory;
                        FaucetStatusTitle = Res.common_ControlCode;

                        SuyonggaTotalInfoListVM.FrozenColumnCount = 8;
                        break;
                    }
                case ServerCode.안성:
                case ServerCode.안성_외부:
                    {
                        QueryFilterGroup = QueryFilterGroupType.AS업체설정현황_단말기;

                        SuyonggaManagementNumberTitle = Res.common_ManagementNumber;
                        MeterUnitNumberTitle = Res.common_UniqueNumber;
                        MeterUnitTypeTitle = Res.common_Type;
                        MeterCategoryTitle = Res.common_MeterUnitType2;
                        FaucetStatusTitle = Res.common_ControlCode;

                        SuyonggaTotalInfoListVM.FrozenColumnCount = 8;
                        break;
                    }
                // LORRENO_TEST uses the same settings as the MLinkIO_RMS sites.
                case ServerCode.시연:
                    { 
                        QueryFilterGroup = QueryFilterGroupType.AS업체설정현황_단말기;

                        SuyonggaManagementNumberTitle = Res.common_SuyonggaNumber;
                        MeterUnitNumberTitle = Res.common_MeterUnitNumber;
                        MeterUnitTypeTitle = Res.common_Type2;
                        MeterCategoryTitle = Res.common_Classification;
                        FaucetStatusTitle = Res.common_ControlCode;

                        SuyonggaTotalInfoListVM.FrozenColumnCount = 8;
                        break;
                    }
                case ServerCode.개발서버:
                case ServerCode.포팅서버:
                    {
                        QueryFilterGroup = QueryFilterGroupType.AS업체설정현황_단말기;

                        SuyonggaManagementNumberTitle = Res.common_ManagementNumber;
                        MeterUnitNumberTitle = Res.common_UniqueNumber;
                        MeterUnitTypeTitle = Res.common_Type;
                        MeterCategoryTitle = Res.common_MeterUnitType2;
                        FaucetStatusTitle = Res.common_ControlCode;

                        SuyonggaTotalInfoListVM.FrozenColumnCount = 8;
                        break;
                    }
                // Any site not listed falls here. It uses the customer number resource for the
                // management number header, pairs Type2 with the meter unit category, and freezes
                // 6 columns.
                default:
                    {
                        QueryFilterGroup = QueryFilterGroupType.AS업체설정현황_단말기;

                        SuyonggaManagementNumberTitle = Res.common_CustomerNumber;
                        MeterUnitNumberTitle = Res.common_MeterUnitNumber;
                        MeterUnitTypeTitle = Res.common_Type2;
                        MeterCategoryTitle = Res.common_MeterUnitCategory;
                        FaucetStatusTitle = Res.common_FaucetStatus;

                        SuyonggaTotalInfoListVM.FrozenColumnCount = 6;

                        break;
                    }
            }

            // Created last, with the site code and this view model as parent. The tab item scroll
            // area height is fixed at 900.
            SubPanelVM = new SubPanelSuyonggaInfoViewModel(MainVM.CustomerSite, this)
            {
                SubPanelTabItemScrollableAreaHeight = 900
            };
        }
 

    }
}
