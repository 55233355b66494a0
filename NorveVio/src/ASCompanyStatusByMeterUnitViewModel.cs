/*
 * Builds the dialog state for a per-meter-unit AS company status screen. The constructor reads the
 * shared main view model for user, site and company data, then creates a query parameter view
 * model that carries the query and Excel export commands. It fills the AS company list from the
 * main view model's manufacturer list and creates a paged suyongga list whose page query goes to
 * the main view model. After that it picks column titles and a frozen column count by customer
 * site. Choosing a target project writes the project id and the all-selected flag into the shared
 * query parameters and hands them to LoadParam.
 */
using LanvoRix;
using FensaTia;
using FensaTia.Localization;
using DorleZo;
using CommunityToolkit.Mvvm.Input;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.Linq;
using System.Windows;
using System.Windows.Input;
using SuyonggaTotalInfoListType = DorleZo.ItemsControlViewModel<NorveVio.ASCompanyStatusByMeterUnitQueryParameterDtoViewModel, NorveVio.SuyonggaTotalInfoDtoViewModel>;

namespace NorveVio
{
    public partial class ASCompanyStatusByMeterUnitViewModel : DialogViewModel
    {
        #region Fields
        private bool _isPhotoExportByPeriodLinkEnabled;
        private IEnumerable<TreeViewItemByProjectInfoViewModel> _targetProjectList;
        private TreeViewItemByProjectInfoViewModel _selectedTargetProject;
        private ASCompanyStatusByMeterUnitQueryParameterDtoViewModel _queryParameterVM;
        private SubPanelViewModel _subPanelVM;
        private ServerCode _customerSite;
        private string _customerSiteName;
        private bool _asCompanyRole;
        private QueryFilterGroupType _queryFilterGroup;
        private ColumnSelectorViewModel _columnSelectorVM;
        private bool _columnSelectorVisible;
        private bool _showBookMarkGroupPopup;
        private bool _hasOnlyRemoveItems;
        /// <summary>
        /// Bookmark candidates are kept as separate add and remove sets, so one selection can both
        /// add and remove bookmarks.
        /// </summary>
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
        private ItemsControlViewModel<ASCompanyStatusByMeterUnitQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel> _suyonggaTotalInfoListVM;
        private SuyonggaTotalInfoDtoViewModel _selectedSuyongga;
        private bool _hasSingleSuyongga;
        private PaginationQueryItemViewModel<ASCompanyStatusByMeterUnitQueryParameterDtoViewModel> _lastPageQueryParam;
        private ItemsControlViewModel<object, DataColumnItem> _dataGridColumnFilterListVM;
        private IEnumerable<DataColumnType> _checkedDataGridColumnTypeList;
        private bool _showInstallInfoManagementPopUp;
        private bool _installInfoManagementPopUpStatusAsNew;
        private bool _showASCompanySelectPopUp;
        private bool _isASCompanySelectAllPopUp;
        private ObservableCollection<CompanyInfoDtoViewModel> _aSCompanyList;
        private CompanyInfoDtoViewModel _selectedASCompany;
        /// <summary>
        /// Starts as an empty list, so code reading it never sees null.
        /// </summary>
        private List<Dictionary<string, string>> _dics = new List<Dictionary<string, string>>();
        /// <summary>
        /// Default popup title; the field holds whatever title the AS company popup shows.
        /// </summary>
        private string _aSCompanySelectPopUpTitle = "계량기 AS업체 선택(선택 수용가 설정)";
        /// <summary>
        /// Starts as an empty collection, so enumerating the target list is safe before any rows
        /// are chosen.
        /// </summary>
        private IEnumerable<SuyonggaTotalInfoDtoViewModel> _asCompanyTargetSuyonggaList = [];
        #endregion

        /// <summary>
        /// The order of steps matters: MainVM is set first because the later steps read it, and the
        /// suyongga list is created before the site switch, which sets its FrozenColumnCount.
        /// </summary>
        public ASCompanyStatusByMeterUnitViewModel(ViewModelBase parentViewModel = null) : base(parentViewModel)
        {
            WhoAmI = "계량기 AS업체 설정현황 VM";

            // Taken from the singleton, so every instance of this dialog shares the same main view
            // model and its site and company data.
            MainVM = ViewModelMain.Instance;
            UserInfo = MainVM.AppConfig.UserInfo;
            TitleText = "계량기 AS업체 설정현황";
            CustomerSite = MainVM.CustomerSite;
            CustomerSiteName = MainVM.CustomerSiteName;

            /********************************* Initialize ViewModel *********************************/
            IsPhotoExportByPeriodLinkEnabled = true;
            // The field is still unset at this point in construction, so this branch runs and the
            // commands are attached to the new parameters.
            if (QueryParameterVM == null)
            {
                QueryParameterVM = new ASCompanyStatusByMeterUnitQueryParameterDtoViewModel(this);
                QueryParameterVM.QueryCommand = QueryCommand;
                QueryParameterVM.ExcelExportCommand = ExcelExportCommand;
            }
            // The filter is reset before its current item is read, so TargetProjectList comes from
            // the reset state and not from earlier filter choices.
            QueryParameterVM.QueryFilterVM.ResetFilter(QueryFilterGroupType.NONE, false);
            TargetProjectList = QueryParameterVM.QueryFilterVM.CurrentQueryFilterItem.TargetProjectList;

            ///////////////////////////////////////////// AS Company List
            ASCompanyList = [];
            // DistinctBy keeps the first entry for each CompanyId in source order, and the result
            // is then sorted by name. For example, two entries with CompanyId 7 leave only the
            // first one.
            var tempList = MainVM.ManufacturerCompanyByMeterUnitList.DistinctBy(i => i.CompanyId).OrderBy(i => i.CompanyName).ToList();
            if (!tempList.IsNullOrEmpty())
            {
                ASCompanyList.AddRange(tempList);
            }

            // Gives null when no companies exist, so consumers of SelectedASCompany must allow for
            // no selection.
            SelectedASCompany = ASCompanyList.FirstOrDefault();


            //////////////////////////////////////////// 수용가 목록
            if (SuyonggaTotalInfoListVM == null)
            {
                // Rows are named by suyongga title and grouped by suyongga number; a null number
                // becomes an empty category so grouping still works.
                SuyonggaTotalInfoListVM = new ItemsControlViewModel<ASCompanyStatusByMeterUnitQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>(this)
                {
                    IsTitleVisible = false,

                    GetItemDisplayNameDelegate = item => item.SuyonggaInfo.SuyonggaTitle,
                    GetItemCategoryDelegate = item => item.SuyonggaInfo.SuyonggaNumber ?? "",
                    ShowMessagePopup = true,

                    // 서버에 Query한다.
                    PageQueryDelegate = MainVM.DataQueryMaintenanceManagementASCompanyStatusByMeterUnit,
                };

                // Null objects and objects of other types are always kept, and so is every row
                // when the keyword is blank. Otherwise the match is case-insensitive because both
                // sides are lowercased. For example, the keyword "Apt" keeps a row titled "Green
                // APT 101".
                SuyonggaTotalInfoListVM.Filter = (obj) =>
                {
                    if (obj != null)
                    {
                        if (obj is SuyonggaTotalInfoDtoViewModel info)
                        {
                            string? keyword = SuyonggaTotalInfoListVM.SearchKeyword;
                            if (string.IsNullOrWhiteSpace(keyword))
                            {
                                return true;
                            }
                            keyword = keyword.ToLower();
                            return info.SuyonggaInfo.SuyonggaTitle.ToLower().Contains(keyword);
                        }
                    }

                    return true;
                };

                // Initialization runs before loading. LoadAsync is not awaited, so the constructor
                // goes on while the first page loads.
                SuyonggaTotalInfoListVM.InitiaizeVM();
                SuyonggaTotalInfoListVM.LoadAsync();

                // The list gets this view model's memo command, so a memo action raised from a row
                // runs the same command.
                SuyonggaTotalInfoListVM.ShowMemoCommand = ShowMemoCommand;
                // The event names are plain strings and must match the list's event names exactly.
                // The weak subscription does not let the list keep this view model alive.
                WeakEventManager<SuyonggaTotalInfoListType, EventArgs>.AddHandler(SuyonggaTotalInfoListVM, "ItemsLoaded", ItemsLoaded);
                WeakEventManager<SuyonggaTotalInfoListType, NotifyCollectionChangedEventArgs>.AddHandler(SuyonggaTotalInfoListVM, "ItemCollectionChanged", ItemCollectionChanged);
                WeakEventManager<SuyonggaTotalInfoListType, SuyonggaTotalInfoListType.ItemSelectionChangedEventArgs>.AddHandler(SuyonggaTotalInfoListVM, "ItemSelectionChanged", ItemSelectionChanged);
                WeakEventManager<SuyonggaTotalInfoListType, SuyonggaTotalInfoListType.ItemSelectionChangedEventArgs>.AddHandler(SuyonggaTotalInfoListVM, "ItemCheckedChanged", ItemCheckedChanged);
                WeakEventManager<SuyonggaTotalInfoListType, SuyonggaTotalInfoListType.CellSelectionChangedEventArgs>.AddHandler(SuyonggaTotalInfoListVM, "SelectedCellCollectionChanged", SelectedCellCollectionChanged);
                WeakEventManager<SuyonggaTotalInfoListType, SuyonggaTotalInfoListType.CellDoubleClickEventArgs>.AddHandler(SuyonggaTotalInfoListVM, "CellDoubleClick", CellDoubleClick);
                WeakEventManager<SuyonggaTotalInfoListType, BookMarkStatusChangedEventArgs>.AddHandler(SuyonggaTotalInfoListVM, "BookMarkStatusChanged", BookMarkStatusChanged);

                // Null when the list has no selected item yet.
                SelectedSuyongga = SuyonggaTotalInfoListVM.SelectedItem?.Payload;
            }

            // The same column filter list instance goes into the column selector, so changes made
            // in the selector show up in this view model's filter list.
            DataGridColumnFilterListVM = CreateDataGridColumnFilterListViewModel(DataGridColumnFilterTarget.설치현황상세내역);
            ColumnSelectorVM = new ColumnSelectorViewModel(this)
            {
                DataGridColumnFilterListVM = DataGridColumnFilterListVM,
                ColumnSelectorHeight = 400,
            };

            /********************************* Initialize ViewModel *********************************/

            /********************************* FrozenColumnCount Set *********************************/
            switch (CustomerSite)
            {
                // Every site case sets the same QueryFilterGroup value. The cases differ in column
                // titles and frozen column count: 6 here and in the default case, 8 in all the
                // others. Only this case sets CustomerNumberTitle; the other cases keep its
                // initial value.
                case ServerCode.인천_외부:
                case ServerCode.인천:
                    QueryFilterGroup = QueryFilterGroupType.AS업체설정현황_계량기;
                    CustomerNumberTitle = Res.common_CustomerNumber;
                    SuyonggaManagementNumberTitle = Res.common_SuyonggaNumber;
                    MeterUnitNumberTitle = Res.common_MeterUnitNumber;
                    MeterUnitTypeTitle = Res.common_Type2;
                    MeterCategoryTitle = Res.common_Classification;
                    FaucetStatusTitle = Res.common_FaucetStatus;

                    SuyonggaTotalInfoListVM.FrozenColumnCount = 6;
                    break;
                // Unlike the 인천 case, the faucet column is titled with the control code text, and
                // CustomerNumberTitle keeps its initializer value.
                case ServerCode.부천_외부:
                case ServerCode.부천_운영:
                case ServerCode.부천:
                    QueryFilterGroup = QueryFilterGroupType.AS업체설정현황_계량기;
                    SuyonggaManagementNumberTitle = Res.common_SuyonggaNumber;
                    MeterUnitNumberTitle = Res.common_MeterUnitNumber;
                    MeterUnitTypeTitle = Res.common_Type2;
                    MeterCategoryTitle = Res.common_Classification;
                    FaucetStatusTitle = Res.common_ControlCode;

                    SuyonggaTotalInfoListVM.FrozenColumnCount = 8;
                    break;
                case ServerCode.시흥_외부:
                case ServerCode.시흥:
                    // These sites use the garleren filter group even though the ServerCode name
                    // differs.
                    QueryFilterGroup = QueryFilterGroupType.AS업체설정현황_계량기;
                    SuyonggaManagementNumberTitle = Res.common_SuyonggaNumber;
                    MeterUnitNumberTitle = Res.common_MeterUnitNumber;
                    MeterUnitTypeTitle = Res.common_Type2;
                    MeterCategoryTitle = Res.common_Classification;
                    FaucetStatusTitle = Res.common_ControlCode;

                    SuyonggaTotalInfoListVM.FrozenColumnCount = 8;
                    break;
                // Uses the management number, unique number, type and MeterUnitType2 titles, the
                // same set used by the 구리, 충주, 안성 and 개발서버/포팅서버 cases.
                case ServerCode.고양:
                case ServerCode.고양_외부:
                case ServerCode.고양_DMZ:
                    QueryFilterGroup = QueryFilterGroupType.AS업체설정현황_계량기;
                    SuyonggaManagementNumberTitle = Res.common_ManagementNumber;
                    MeterUnitNumberTitle = Res.common_UniqueNumber;
                    MeterUnitTypeTitle = Res.common_Type;
                    MeterCategoryTitle = Res.common_MeterUnitType2;
                    FaucetStatusTitle = Res.common_ControlCode;

                    SuyonggaTotalInfoListVM.FrozenColumnCount = 8;
                    break;
                case ServerCode.구리:
                case ServerCode.구리_외부:
                case ServerCode.구리_DMZ:
                    QueryFilterGroup = QueryFilterGroupType.AS업체설정현황_계량기;
                    SuyonggaManagementNumberTitle = Res.common_ManagementNumber;
                    MeterUnitNumberTitle = Res.common_UniqueNumber;
                    MeterUnitTypeTitle = Res.common_Type;
                    MeterCategoryTitle = Res.common_MeterUnitType2;
                    FaucetStatusTitle = Res.common_ControlCode;

                    SuyonggaTotalInfoListVM.FrozenColumnCount = 8;
                    break;
                case ServerCode.충주:
                case ServerCode.충주_외부:
                    QueryFilterGroup = QueryFilterGroupType.AS업체설정현황_계량기;
                    SuyonggaManagementNumberTitle = Res.common_ManagementNumber;
                    MeterUnitNumberTitle = Res.common_UniqueNumber;
                    MeterUnitTypeTitle = Res.common_Type;
                    MeterCategoryTitle = Res.common_MeterUnitType2;
                    FaucetStatusTitle = Res.common_ControlCode;

                    SuyonggaTotalInfoListVM.FrozenColumnCount = 8;
                    break;
                // Combines the suyongga number title with the MeterUnitCategory classification
                // title, a mix no other named case uses.
                case ServerCode.담양_외부:
                case ServerCode.담양:
                    QueryFilterGroup = QueryFilterGroupType.AS업체설정현황_계량기;
                    SuyonggaManagementNumberTitle = Res.common_SuyonggaNumber;
                    MeterUnitNumberTitle = Res.common_MeterUnitNumber;
                    MeterUnitTypeTitle = Res.common_Type;
                    MeterCategoryTitle = Res.common_MeterUnitCategory;
                    FaucetStatusTitle = Res.common_ControlCode;

                    SuyonggaTotalInfoListVM.FrozenColumnCount = 8;
                    break;
                case ServerCode.안성:
                case ServerCode.안성_외부:
                    QueryFilterGroup = QueryFilterGroupType.AS업체설정현황_계량기;
                    SuyonggaManagementNumberTitle = Res.common_ManagementNumber;
                    MeterUnitNumberTitle = Res.common_UniqueNumber;
                    MeterUnitTypeTitle = Res.common_Type;
                    MeterCategoryTitle = Res.common_MeterUnitType2;
                    FaucetStatusTitle = Res.common_ControlCode;

                    SuyonggaTotalInfoListVM.FrozenColumnCount = 8;
                    break;
                // Uses the same titles and frozen column count as the 부천 cases.
                case ServerCode.시연:
                    QueryFilterGroup = QueryFilterGroupType.AS업체설정현황_계량기;
                    SuyonggaManagementNumberTitle = Res.common_SuyonggaNumber;
                    MeterUnitNumberTitle = Res.common_MeterUnitNumber;
                    MeterUnitTypeTitle = Res.common_Type2;
                    MeterCategoryTitle = Res.common_Classification;
                    FaucetStatusTitle = Res.common_ControlCode;

                    SuyonggaTotalInfoListVM.FrozenColumnCount = 8;
                    break;
                // The non-TESTDB lannemex sites repeat the settings of the lannemex TESTDB case.
                // Both cases have to change together.
                case ServerCode.개발서버:
                case ServerCode.포팅서버:
                    QueryFilterGroup = QueryFilterGroupType.AS업체설정현황_계량기;
                    SuyonggaManagementNumberTitle = Res.common_ManagementNumber;
                    MeterUnitNumberTitle = Res.common_UniqueNumber;
                    MeterUnitTypeTitle = Res.common_Type;
                    MeterCategoryTitle = Res.common_MeterUnitType2;
                    FaucetStatusTitle = Res.common_ControlCode;

                    SuyonggaTotalInfoListVM.FrozenColumnCount = 8;
                    break;
                // Any site not listed falls here. The suyongga management number column is titled
                // with the customer number text, and 6 columns are frozen.
                default:
                    QueryFilterGroup = QueryFilterGroupType.AS업체설정현황_계량기;
                    SuyonggaManagementNumberTitle = Res.common_CustomerNumber;
                    MeterUnitNumberTitle = Res.common_MeterUnitNumber;
                    MeterUnitTypeTitle = Res.common_Type2;
                    MeterCategoryTitle = Res.common_MeterUnitCategory;
                    FaucetStatusTitle = Res.common_FaucetStatus;

                    SuyonggaTotalInfoListVM.FrozenColumnCount = 6;
                    break;
            }
            /********************************* FrozenColumnCount Set *********************************/

            SubPanelVM = new SubPanelSuyonggaInfoViewModel(MainVM.CustomerSite, this)
            {
                SubPanelTabItemScrollableAreaHeight = 900,
            };
        }

        /// <summary>
        /// Each title property follows the same pattern: the backing field starts from a Res
        /// string, and SetProperty raises a change notification only when the value really changes.
        /// </summary>
        private string _projectNameTitle = Res.common_Project;
        public string ProjectNameTitle
        {
            get { return _projectNameTitle; }
            set { SetProperty(ref _projectNameTitle, value); }
        }

        private string _companyTitle = Res.common_CompanyName;
        public string CompanyTitle
        {
            get { return _companyTitle; }
            set { SetProperty(ref _companyTitle, value); }
        }

        private string _suyonggaNameTitle = Res.common_SuyonggaName;
        public string SuyonggaNameTitle
        {
            get { return _suyonggaNameTitle; }
            set { SetProperty(ref _suyonggaNameTitle, value); }
        }

        private string _customerNumberTitle = Res.common_CustomerNumber;
        public string CustomerNumberTitle
        {
            get { return _customerNumberTitle; }
            set { SetProperty(ref _customerNumberTitle, value); }
        }

        private string _suyonggaManagementNumberTitle = Res.common_SuyonggaNumber;
        public string SuyonggaManagementNumberTitle
        {
            get { return _suyonggaManagementNumberTitle; }
            set { SetProperty(ref _suyonggaManagementNumberTitle, value); }
        }

        private string _suyonggaThingNumberTitle = Res.common_ThingNumber;
        public string SuyonggaThingNumberTitle
        {
            get { return _suyonggaThingNumberTitle; }
            set { SetProperty(ref _suyonggaThingNumberTitle, value); }
        }

        private string _siGunGuTitle = Res.common_SiGunGu;
        public string SiGunGuTitle
        {
            get { return _siGunGuTitle; }
            set { SetProperty(ref _siGunGuTitle, value); }
        }

        private string _addressTitle = Res.common_Address;
        public string AddressTitle
        {
            get { return _addressTitle; }
            set { SetProperty(ref _addressTitle, value); }
        }

        /// <summary>
        /// These title fields start from Res strings; the site switch in the constructor can
        /// override some of them through the matching properties.
        /// </summary>
        private string _manufacturerCompanyTitle = Res.common_Manufacturer;

        private string _meterUnitNumberTitle = Res.common_MeterUnitNumber;

        private string _caliberTypeTitle = Res.common_Caliber;

        private string _meterUnitTypeTitle = Res.common_MeterUnitType;

        private string _meterCategoryTitle = Res.common_Classification;

        private string _meterUnitReplaceDateTitle = Res.common_MeterUnitReplaceDateTime;

        private string _faucetStatusTitle = Res.common_ControlCode;

        private string _businessSectorTitle = Res.common_BusinessSector;

        /// <summary>
        /// A fixed literal rather than a Res lookup, unlike the other title defaults.
        /// </summary>
        private string _remoteUnitUniqueIdTitle = "IMEI/UUID";

        private string _remoteUnitTypeTitle = Res.common_RemoteUnitType;

        private string _remoteUnitInstallDateTitle = Res.common_RemoteUnitInstallDateTime;

        private string _commTypeTitle = Res.common_CommunicationType;

        private string _buildStatusTitle = Res.common_BuildStatus;

        private string _blockTitle = Res.common_Block;

        /// <summary>
        /// Set once in the constructor from ViewModelMain.Instance.
        /// </summary>
        public ViewModelMain MainVM { get; set; }

        /// <summary>
        /// Taken from the main view model's app configuration. SelectedTargetProject reads its
        /// AsCompanyRole.
        /// </summary>
        public UserItemInfo UserInfo { get; set; }

        /// <summary>
        /// Filled in the constructor from the query filter's current item. SelectedTargetProject
        /// searches it for the first real project.
        /// </summary>
        public IEnumerable<TreeViewItemByProjectInfoViewModel> TargetProjectList
        {
            get { return _targetProjectList; }
            set
            {
                SetProperty(ref _targetProjectList, value);
            }
        }

        /// <summary>
        /// Side effects run only when SetProperty reports a change, so picking the same project
        /// again does not reset the parameters or LoadParam.
        /// </summary>
        public TreeViewItemByProjectInfoViewModel SelectedTargetProject
        {
            get { return _selectedTargetProject; }
            set
            {
                if (SetProperty(ref _selectedTargetProject, value))
                {
                    // No selection means all projects: project id 0 with the all-selected flag
                    // set.
                    if (_selectedTargetProject == null)
                    {
                        QueryParameterVM.SelectedProjectId = 0;
                        QueryParameterVM.IsProjectAllSelected = true;
                    }
                    else
                    {
                        // A dummy or select-all entry also means all projects. For an AS company
                        // user the id then becomes the first real project's id while the
                        // all-selected flag stays true. For example, with [select-all, project 12,
                        // project 15] the id is 12.
                        if (_selectedTargetProject.IsDummy || _selectedTargetProject.IsSelectAllDummy)
                        {
                            QueryParameterVM.SelectedProjectId = 0;
                            QueryParameterVM.IsProjectAllSelected = true;

                            if (UserInfo.AsCompanyRole)
                            {
                                var preSelect = TargetProjectList.Where(i => i.Payload != null && !i.IsDummy && !i.IsSelectAllDummy).FirstOrDefault();
                                if (preSelect != null)
                                    QueryParameterVM.SelectedProjectId = preSelect.Payload.ProjectId;
                            }
                        }
                        else
                        {
                            // A real project carries its Payload ProjectId and turns off the
                            // all-selected flag.
                            QueryParameterVM.SelectedProjectId = _selectedTargetProject.Payload.ProjectId;
                            QueryParameterVM.IsProjectAllSelected = false;
                        }
                    }

                    // The same QueryParameterVM instance is assigned each time, so LoadParam
                    // always refers to the live parameters the setter just updated.
                    LoadParam = QueryParameterVM;
                }
            }
        }


        public ASCompanyStatusByMeterUnitQueryParameterDtoViewModel QueryParameterVM
        {
            get { return _queryParameterVM; }
            set { SetProperty(ref _queryParameterVM, value); }
        }

        /// <summary>
        /// The constructor sets this to true before anything else is built.
        /// </summary>
        public bool IsPhotoExportByPeriodLinkEnabled
        {
            get { return _isPhotoExportByPeriodLinkEnabled; }
            set { SetProperty(ref _isPhotoExportByPeriodLinkEnabled, value); }
        }

        public SubPanelViewModel SubPanelVM
        {
            get { return _subPanelVM; }
            set { SetProperty(ref _subPanelVM, value); }
        }

        /// <summary>
        /// Set from MainVM in the constructor before the switch that reads it to pick titles and
        /// frozen columns.
        /// </summary>
        public ServerCode CustomerSite
        {
            get { return _customerSite; }
            set
            {
                SetProperty(ref _customerSite, value);
            }
        }

        public string CustomerSiteName
        {
            get { return _customerSiteName; }
            set
            {
                SetProperty(ref _customerSiteName, value);
            }
        }

        /// <summary>
        /// Not set by the constructor. The project selection logic reads UserInfo.AsCompanyRole,
        /// not this property.
        /// </summary>
        public bool AsCompanyRole
        {
            get { return _asCompanyRole; }
            set
            {
                SetProperty(ref _asCompanyRole, value);
            }
        }

        /// <summary>
        /// Every branch of the constructor's site switch assigns the same group value.
        /// </summary>
        public QueryFilterGroupType QueryFilterGroup
        {
            get => _queryFilterGroup;
            set
            {
                SetProperty(ref _queryFilterGroup, value);
            }
        }

        #region *** Command
        /// <summary>
        /// Command backing fields. The constructor reads ShowMemoCommand, QueryCommand and
        /// ExcelExportCommand and hands them to the list and query parameter view models.
        /// </summary>
        private RelayCommand<object> _selectColumnCommand;
        private RelayCommand<object> _applyInterestSuyonggaCommand;
        private RelayCommand<object> _showMemoCommand;
        private RelayCommand<object> _excelExportCommand;
        private ICommand _overallBySuyonggaWithRemoteUnitCommand;
        private RelayCommand<object> _registerMemoCommand;
        private RelayCommand<object> _aSCompanySetCommand, _aSCompanySetAllCommand, _aSCompanySaveCommand;
        private RelayCommand<object> _registerASCommand, _registerASHistoryCommand;
        private RelayCommand<object> _installInfoManagementViewCommand, _installInfoManagementByRemoteUnitInstallViewCommand, _installInfoManagementByInstallInfoDetailCommand,
                _installInfoManagementByASProcessCommand, _installInfoManagementByInstallChangeRequestCommand, _installInfoManagementByInstallInfoChangeCommand;
        private RelayCommand<object> _remoteUnitDumpAsNotAvailableCommand, _remoteUnitDumpAsLostCommand, _remoteUnitInstallCancelRetrieveCommand;
        private RelayCommand<object> _projectProhibitCommand;
        private RelayCommand<object> _queryCommand;
        private RelayCommand<object> _projectSelectionChangedCommand;
        private RelayCommand<object> _photoExportByPeriodLinkCommand;
        #endregion

        /// <summary>
        /// Static, so a single value is shared by every instance of this view model, unlike the
        /// instance command fields above.
        /// </summary>
        private static RelayCommand<object> _testCommand = null;
    }
}
