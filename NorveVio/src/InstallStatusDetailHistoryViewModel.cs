/*
 * Builds the state behind the installation-status detail history dialog. The constructor reads
 * user info, customer site and global settings from the shared main view model. It then creates
 * the query parameter object and sets up the suyongga list view model, with a title filter, a
 * paging delegate and weakly subscribed events. A switch on the customer site picks the query
 * filter group, the column header titles and the number of frozen columns. Choosing a project
 * rewrites the project id, the all-selected flag, the company list and the company map id on the
 * query parameter object, then hands that object to LoadParam.
 */
using LanvoRix;
using FensaTia;
using FensaTia.Localization;
using DorleZo;
using CommunityToolkit.Mvvm.Input;
using System.Collections;
using System.Collections.Specialized;
using System.Windows;
using System.Windows.Input;

namespace NorveVio;

public partial class InstallStatusDetailHistoryViewModel : DialogViewModel
{
    #region Constructors

    public InstallStatusDetailHistoryViewModel(ViewModelBase parentViewModel = null) : base(parentViewModel)
    {
        WhoAmI = "설치현황상세내역  VM";

        // These values are copied from the main view model before anything else, because the role
        // check, the settings lookup and the site switch below all read them.
        MainVM = ViewModelMain.Instance;
        UserInfo = MainVM.AppConfig.UserInfo;
        CustomerSite = MainVM.CustomerSite;
        CustomerSiteName = MainVM.CustomerSiteName;

        // 프로젝트 무력지정은 권한(고위조합)이 있을 수 있도록
        if (UserInfo.AsCompanyRole is false && UserInfo.AsHighCouncil is true)
        {
            // The flag is set only for a user who lacks the company role and has the high-council
            // role; every other user leaves it at its earlier value.
            IsProjectProhibitEnabled = true;
        }

        // 하자만료일자 기본값 = 오늘 날짜
        DateTime baseDate = DateTime.Now;
        // DateTime.Now keeps the current time of day, so the default is this moment rather than
        // midnight of today.
        DefectExpirationDate = baseDate;

        if (!MainVM.CommonCodeByGlobalSettingList.IsNullOrEmpty())
        {
            // The lookup takes the first global setting whose MstCode matches and reads its
            // MstName; it yields null when no entry matches.
            string defectExpirationYearString = MainVM.CommonCodeByGlobalSettingList.FirstOrDefault(item => item.MstCode == "RM_DEFECT_EXPIRATION_YEAR")?.MstName;
            // The text must be non-blank and parse as an integer. For example, "2" sets the year
            // to 2, while "two" or a blank value leaves DefectExpirationYear unchanged.
            if (!string.IsNullOrWhiteSpace(defectExpirationYearString) && int.TryParse(defectExpirationYearString, out int defectExpirationYear))
            {
                DefectExpirationYear = defectExpirationYear;
            }
        }

        IsPhotoExportByPeriodLinkEnabled = true;

        // The query and Excel-export commands are wired into the new parameter object, so its
        // buttons run this view model's commands.
        if (this.QueryParameterVM is null)
        {
            this.QueryParameterVM = new(this);
            this.QueryParameterVM.QueryCommand = QueryCommand;
            this.QueryParameterVM.ExcelExportCommand = ExcelExportCommand;
        }

        // Set search conditions: initialize
        this.QueryParameterVM.QueryFilterVM.ResetFilter(QueryFilterGroupType.NONE, false);
        _ = this.QueryParameterVM.QueryFilterVM?.CurrentQueryFilterItem;

        // Set search conditions: project
        TargetProjectList = this.QueryParameterVM.QueryFilterVM.CurrentQueryFilterItem.TargetProjectList.Where(i => i.IsDummy is false && i.IsSelectAllDummy is false) ?? Enumerable.Empty<TreeViewItemByProjectInfoViewModel>();

        // Set suyonggta total info
        if (this.SuyonggaTotalInfoListVM is null)
        {
            // A null SuyonggaNumber becomes an empty category. Pages are fetched through the main
            // view model's query delegate.
            this.SuyonggaTotalInfoListVM = new(this)
            {
                IsTitleVisible = false,
                GetItemDisplayNameDelegate = (item) => item.SuyonggaInfo.SuyonggaTitle,
                GetItemCategoryDelegate = (item) => item.SuyonggaInfo.SuyonggaNumber ?? "",
                ShowMessagePopup = true,
                PageQueryDelegate = MainVM.FundamentalDataQueryInstallStatusDetailHistory,
            };
            // The filter does a case-insensitive substring match of the search keyword against
            // SuyonggaTitle. For example, the keyword "Park" keeps a row titled "Central park". A
            // blank keyword, or an object that is not a SuyonggaTotalInfoDtoViewModel, always
            // passes.
            this.SuyonggaTotalInfoListVM.Filter = (obj) =>
            {
                if (obj is SuyonggaTotalInfoDtoViewModel item)
                {
                    var searchKeyword = this.SuyonggaTotalInfoListVM.SearchKeyword;
                    if (string.IsNullOrWhiteSpace(searchKeyword))
                    {
                        return true;
                    }

                    // Both sides are lowered with ToLower, so the match ignores case under the
                    // current culture.
                    searchKeyword = searchKeyword.ToLower();
                    return item.SuyonggaInfo.SuyonggaTitle.ToLower().Contains(searchKeyword);
                }

                return true;
            };

            // Initialization runs before loading, so the filter and delegates above are already in
            // place when the first items arrive.
            this.SuyonggaTotalInfoListVM.InitiaizeVM();
            this.SuyonggaTotalInfoListVM.LoadAsync();

            this.SuyonggaTotalInfoListVM.ShowMemoCommand = ShowMemoCommand;

            // WeakEventManager finds each event by its string name through reflection. The names
            // must therefore match the list view model's event names exactly. The list holds only
            // weak references to this view model, so it does not keep the dialog alive.
            WeakEventManager<ItemsControlViewModel<InstallStatusDetailHistoryQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>, EventArgs>
                .AddHandler(this.SuyonggaTotalInfoListVM, "ItemsLoaded", ItemsLoaded);
            WeakEventManager<ItemsControlViewModel<InstallStatusDetailHistoryQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>, NotifyCollectionChangedEventArgs>
                .AddHandler(this.SuyonggaTotalInfoListVM, "ItemCollectionChanged", ItemCollectionChanged);
            // Selection changes and checkbox changes share the same ItemSelectionChangedEventArgs
            // type but go to separate handlers.
            WeakEventManager<ItemsControlViewModel<InstallStatusDetailHistoryQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>, ItemsControlViewModel<InstallStatusDetailHistoryQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>.ItemSelectionChangedEventArgs>
                .AddHandler(this.SuyonggaTotalInfoListVM, "ItemSelectionChanged", ItemSelectionChanged);
            WeakEventManager<ItemsControlViewModel<InstallStatusDetailHistoryQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>, ItemsControlViewModel<InstallStatusDetailHistoryQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>.ItemSelectionChangedEventArgs>
                .AddHandler(this.SuyonggaTotalInfoListVM, "ItemCheckedChanged", ItemCheckedChanged);
            WeakEventManager<ItemsControlViewModel<InstallStatusDetailHistoryQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>, ItemsControlViewModel<InstallStatusDetailHistoryQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>.CellSelectionChangedEventArgs>
                .AddHandler(this.SuyonggaTotalInfoListVM, "SelectedCellCollectionChanged", SelectedCellCollectionChanged);
            WeakEventManager<ItemsControlViewModel<InstallStatusDetailHistoryQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>, ItemsControlViewModel<InstallStatusDetailHistoryQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>.CellDoubleClickEventArgs>
                .AddHandler(this.SuyonggaTotalInfoListVM, "CellDoubleClick", CellDoubleClick);
            WeakEventManager<ItemsControlViewModel<InstallStatusDetailHistoryQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>, BookMarkStatusChangedEventArgs>
                .AddHandler(this.SuyonggaTotalInfoListVM, "BookMarkStatusChanged", BookMarkStatusChanged);

            // The selected row is read right after loading starts; it is null when nothing is
            // selected yet.
            this.SelectedSuyongga = this.SuyonggaTotalInfoListVM.SelectedItem?.Payload;
        }

        // Set display info: column
        this.DataGridColumnFilterListVM = this.CreateDataGridColumnFilterListViewModel(DataGridColumnFilterTarget.설치현황상세내역);
        ColumnSelectorVM = new ColumnSelectorViewModel(this)
        {
            DataGridColumnFilterListVM = this.DataGridColumnFilterListVM,
            ColumnSelectorHeight = 400d,
        };

        // Customer service module setting package combination decision
        switch (CustomerSite)
        {
            // This is the only branch that uses the 인천-specific filter group and the only one that
            // sets CustomerNumberTitle. Like the default branch, it freezes 9 columns; every other
            // branch freezes 11.
            case ServerCode.인천:
            case ServerCode.인천_외부:
                QueryFilterGroup = QueryFilterGroupType.설치상세정보_인천;

                CustomerNumberTitle = Res.common_CustomerNumber;
                SuyonggaManagementNumberTitle = Res.common_SuyonggaNumber;
                MeterUnitNumberTitle = Res.common_MeterUnitNumber;
                MeterUnitTypeTitle = Res.common_Type2;
                MeterCategoryTitle = Res.common_Classification;
                FaucetStatusTitle = Res.common_FaucetStatus;

                SuyonggaTotalInfoListVM.FrozenColumnCount = 9;
                break;

            // The 부천 and 시흥 branches assign identical values. Titles not assigned in a branch keep
            // whatever value they held before.
            case ServerCode.부천:
            case ServerCode.부천_외부:
            case ServerCode.부천_운영:
                QueryFilterGroup = QueryFilterGroupType.설치상세정보;

                SuyonggaManagementNumberTitle = Res.common_SuyonggaNumber;
                MeterUnitNumberTitle = Res.common_MeterUnitNumber;
                MeterUnitTypeTitle = Res.common_Type2;
                MeterCategoryTitle = Res.common_Classification;
                FaucetStatusTitle = Res.common_ControlCode;

                SuyonggaTotalInfoListVM.FrozenColumnCount = 11;
                break;

            case ServerCode.시흥:
            case ServerCode.시흥_외부:
                QueryFilterGroup = QueryFilterGroupType.설치상세정보;

                SuyonggaManagementNumberTitle = Res.common_SuyonggaNumber;
                MeterUnitNumberTitle = Res.common_MeterUnitNumber;
                MeterUnitTypeTitle = Res.common_Type2;
                MeterCategoryTitle = Res.common_Classification;
                FaucetStatusTitle = Res.common_ControlCode;

                SuyonggaTotalInfoListVM.FrozenColumnCount = 11;
                break;

            // The 고양, 구리, 충주, 안성 and development/porting branches all use the management-number,
            // unique-number, type and meter-unit-type-2 header set.
            case ServerCode.고양:
            case ServerCode.고양_외부:
            case ServerCode.고양_DMZ:
                QueryFilterGroup = QueryFilterGroupType.설치상세정보;

                SuyonggaManagementNumberTitle = Res.common_ManagementNumber;
                MeterUnitNumberTitle = Res.common_UniqueNumber;
                MeterUnitTypeTitle = Res.common_Type;
                MeterCategoryTitle = Res.common_MeterUnitType2;
                FaucetStatusTitle = Res.common_ControlCode;

                SuyonggaTotalInfoListVM.FrozenColumnCount = 11;
                break;

            case ServerCode.구리:
            case ServerCode.구리_외부:
            case ServerCode.구리_DMZ:
                QueryFilterGroup = QueryFilterGroupType.설치상세정보;

                SuyonggaManagementNumberTitle = Res.common_ManagementNumber;
                MeterUnitNumberTitle = Res.common_UniqueNumber;
                MeterUnitTypeTitle = Res.common_Type;
                MeterCategoryTitle = Res.common_MeterUnitType2;
                FaucetStatusTitle = Res.common_ControlCode;

                SuyonggaTotalInfoListVM.FrozenColumnCount = 11;
                break;

            case ServerCode.충주:
            case ServerCode.충주_외부:
                QueryFilterGroup = QueryFilterGroupType.설치상세정보;

                SuyonggaManagementNumberTitle = Res.common_ManagementNumber;
                MeterUnitNumberTitle = Res.common_UniqueNumber;
                MeterUnitTypeTitle = Res.common_Type;
                MeterCategoryTitle = Res.common_MeterUnitType2;
                FaucetStatusTitle = Res.common_ControlCode;

                SuyonggaTotalInfoListVM.FrozenColumnCount = 11;
                break;

            // 담양 uses the suyongga-number header with the meter-unit-category classification
            // header.
            case ServerCode.담양:
            case ServerCode.담양_외부:
                QueryFilterGroup = QueryFilterGroupType.설치상세정보;

                SuyonggaManagementNumberTitle = Res.common_SuyonggaNumber;
                MeterUnitNumberTitle = Res.common_MeterUnitNumber;
                MeterUnitTypeTitle = Res.common_Type;
                MeterCategoryTitle = Res.common_MeterUnitCategory;
                FaucetStatusTitle = Res.common_ControlCode;

                SuyonggaTotalInfoListVM.FrozenColumnCount = 11;
                break;


            case ServerCode.안성:
            case ServerCode.안성_외부:
                QueryFilterGroup = QueryFilterGroupType.설치상세정보;

                SuyonggaManagementNumberTitle = Res.common_ManagementNumber;
                MeterUnitNumberTitle = Res.common_UniqueNumber;
                MeterUnitTypeTitle = Res.common_Type;
                MeterCategoryTitle = Res.common_MeterUnitType2;
                FaucetStatusTitle = Res.common_ControlCode;

                SuyonggaTotalInfoListVM.FrozenColumnCount = 11;
                break;

            // BigWater1 uses the same filter group as the Belvorix cases and the same titles they
            // do.
            case ServerCode.시연:
                QueryFilterGroup = QueryFilterGroupType.설치상세정보;

                SuyonggaManagementNumberTitle = Res.common_SuyonggaNumber;
                MeterUnitNumberTitle = Res.common_MeterUnitNumber;
                MeterUnitTypeTitle = Res.common_Type2;
                MeterCategoryTitle = Res.common_Classification;
                FaucetStatusTitle = Res.common_ControlCode;

                SuyonggaTotalInfoListVM.FrozenColumnCount = 11;
                break;

            case ServerCode.개발서버:
            case ServerCode.포팅서버:
                QueryFilterGroup = QueryFilterGroupType.설치상세정보;

                SuyonggaManagementNumberTitle = Res.common_ManagementNumber;
                MeterUnitNumberTitle = Res.common_UniqueNumber;
                MeterUnitTypeTitle = Res.common_Type;
                MeterCategoryTitle = Res.common_MeterUnitType2;
                FaucetStatusTitle = Res.common_ControlCode;

                SuyonggaTotalInfoListVM.FrozenColumnCount = 11;
                break;

            // Any site not listed above puts the customer-number title into the management-number
            // column and freezes 9 columns.
            default:
                QueryFilterGroup = QueryFilterGroupType.설치상세정보;

                SuyonggaManagementNumberTitle = Res.common_CustomerNumber;
                MeterUnitNumberTitle = Res.common_MeterUnitNumber;
                MeterUnitTypeTitle = Res.common_Type2;
                MeterCategoryTitle = Res.common_MeterUnitCategory;
                FaucetStatusTitle = Res.common_FaucetStatus;

                SuyonggaTotalInfoListVM.FrozenColumnCount = 9;
                break;
        }

        // 하위 패널
        this.SubPanelVM = new SubPanelSuyonggaInfoViewModel(MainVM.CustomerSite, this)
        {
            SubPanelTabItemScrollableAreaHeight = 900
        };
    }

    #endregion Constructors

    #region Properties
    /// <summary>
    /// This is set once in the constructor to the main view model's singleton instance.
    /// </summary>
    public ViewModelMain MainVM { get; set; }
    /// <summary>
    /// This is taken from the main view model's application config in the constructor; the role
    /// flags read from it decide the project-prohibit permission and the project-id override below.
    /// </summary>
    public UserItemInfo UserInfo { get; set; }

    /// <summary>
    /// 프로젝트 목록
    /// </summary>
    public IEnumerable<TreeViewItemByProjectInfoViewModel> TargetProjectList
    {
        get => _targetProjectList;
        // SetProperty raises change notification only when the new reference differs from the
        // stored one.
        set => SetProperty(ref _targetProjectList, value);
    }
    private IEnumerable<TreeViewItemByProjectInfoViewModel> _targetProjectList;

    /// <summary>
    /// 선택 프로젝트
    /// </summary>
    public TreeViewItemByProjectInfoViewModel SelectedTargetProject
    {
        get => _selectedTargetProject;
        set
        {
            // The whole body runs only on an actual change, so picking the same project again
            // leaves the query parameters untouched.
            if (SetProperty(ref _selectedTargetProject, value))
            {
                if (_selectedTargetProject != null)
                {
                    // 전체
                    if (_selectedTargetProject.IsDummy || _selectedTargetProject.IsSelectAllDummy)
                    {
                        // Project id 0 together with IsProjectAllSelected marks a query over all
                        // projects. The companies come from the dummy node's children; Cast throws
                        // if any child is not a company node.
                        this.QueryParameterVM.SelectedProjectId = 0;
                        this.QueryParameterVM.IsProjectAllSelected = true;
                        CompanyList = _selectedTargetProject.ChildrenNodeItems.Cast<TreeViewItemByProjectCompanyInfoViewModel>().ToList();
                        // With no companies, the map id falls back to 0 and no company is
                        // selected. Otherwise the first company is selected, and its map id is
                        // used, or 0 when its payload is missing.
                        if (CompanyList.IsNullOrEmpty())
                        {
                            this.QueryParameterVM.SelectedProjectCompanyMapId = 0;
                            SelectedCompany = null;
                        }
                        else
                        {
                            var first = CompanyList.FirstOrDefault();
                            this.QueryParameterVM.SelectedProjectCompanyMapId = first?.Payload?.ProjectCompanyMapId ?? 0;
                            SelectedCompany = first;
                        }

                        // 현재 업무에서 최초 사용자 접속 시 + 전체 선택 시 + 역할이 조합일 때 프로젝트 아이디 옥같아 발생
                        if (UserInfo.AsCompanyRole)
                        {
                            // For a company-role user, the all-projects id 0 is replaced by the
                            // first real project that has a payload, while IsProjectAllSelected
                            // stays true. For example, with entries [All, A(id 7), B(id 9)],
                            // SelectedProjectId becomes 7.
                            TreeViewItemByProjectInfoViewModel companyRoleSelectedProject = TargetProjectList.
                                                                                            Where(i => i.Payload is not null && i.IsDummy is false && i.IsSelectAllDummy is false).
                                                                                            FirstOrDefault();
                            if (companyRoleSelectedProject is not null)
                            {
                                this.QueryParameterVM.SelectedProjectId = companyRoleSelectedProject.Payload.ProjectId;
                            }
                        }
                    }
                    else
                    {
                        // A real project node is assumed to carry a Payload here; the project id
                        // is read from it directly.
                        this.QueryParameterVM.SelectedProjectId = _selectedTargetProject.Payload.ProjectId;
                        this.QueryParameterVM.IsProjectAllSelected = false;
                        CompanyList = _selectedTargetProject.ChildrenNodeItems.Cast<TreeViewItemByProjectCompanyInfoViewModel>().ToList();
                        if (CompanyList.IsNullOrEmpty())
                        {
                            this.QueryParameterVM.SelectedProjectCompanyMapId = 0;
                            SelectedCompany = null;
                        }
                        else
                        {
                            var first = CompanyList.FirstOrDefault();
                            this.QueryParameterVM.SelectedProjectCompanyMapId = first?.Payload?.ProjectCompanyMapId ?? 0;
                            SelectedCompany = first;
                        }
                    }
                }
                else
                {
                    // Clearing the selection falls back to all projects and drops both the company
                    // list and the selected company.
                    this.QueryParameterVM.SelectedProjectId = 0;
                    this.QueryParameterVM.IsProjectAllSelected = true;
                    CompanyList = null;
                    SelectedCompany = null;
                }

                // The same parameter object is handed to LoadParam after every change, so later
                // loads see the updated ids.
                this.LoadParam = this.QueryParameterVM;
            }
        }
    }
    private bool _isPhotoExportByPeriodLinkEnabled;
    private TreeViewItemByProjectInfoViewModel _selectedTargetProject;

    /// <summary>
    /// 고객사:업체
    /// </summary>
    public IEnumerable<TreeViewItemByProjectCompanyInfoViewModel> CompanyList
    {
        get => _companyList;
        // This list is replaced as a whole by the SelectedTargetProject setter each time the
        // project changes.
        set => SetProperty(ref _companyList, value);
    }
    private IEnumerable<TreeViewItemByProjectCompanyInfoViewModel> _companyList;

    /// <summary>
    /// 선택 업체
    /// </summary>
    public TreeViewItemByProjectCompanyInfoViewModel SelectedCompany
    {
        get => _selectedCompany;
        // This setter only stores the value; it does not update SelectedProjectCompanyMapId, which
        // only the project setter writes.
        set => SetProperty(ref _selectedCompany, value);
    }
    private TreeViewItemByProjectCompanyInfoViewModel _selectedCompany;

    /// <summary>
    /// 쿼리 파라미터
    /// </summary>
    public InstallStatusDetailHistoryQueryParameterDtoViewModel QueryParameterVM
    {
        get => _queryParameterVM;
        // The constructor creates this object only when none exists yet and wires the query and
        // export commands into it.
        set => SetProperty(ref _queryParameterVM, value);
    }
    private InstallStatusDetailHistoryQueryParameterDtoViewModel _queryParameterVM;

    #endregion Properties

    #region Fields

    private SubPanelViewModel _subPanelVM;
    private ServerCode _customerSite;
    private string _customerSiteName;
    private bool _asCompanyRole;
    private QueryFilterGroupType _queryFilterGroup;
    /// <summary>
    /// Each column header title starts from a localized resource string; the site switch in the
    /// constructor overwrites some of them.
    /// </summary>
    private string _projectNameTitle = Res.common_Project;
    private string _companyTitle = Res.common_CompanyName;
    private string _suyonggaNameTitle = Res.common_SuyonggaName;
    private string _customerNumberTitle = Res.common_CustomerNumber;
    private string _suyonggaManagementNumberTitle = Res.common_SuyonggaNumber;
    private string _suyonggaThingNumberTitle = Res.common_ThingNumber;
    private string _siGunGuTitle = Res.common_SiGunGu;
    private string _addressTitle = Res.common_Address;
    private string _manufacturerCompanyTitle = Res.common_Manufacturer;
    private string _meterUnitNumberTitle = Res.common_MeterUnitNumber;
    private string _caliberTypeTitle = Res.common_Caliber;
    private string _meterUnitTypeTitle = Res.common_MeterUnitType;
    private string _meterCategoryTitle = Res.common_Classification;
    private string _meterUnitReplaceDateTitle = Res.common_MeterUnitReplaceDateTime;
    private string _faucetStatusTitle = Res.common_ControlCode;
    private string _businessSectorTitle = Res.common_BusinessSector;
    /// <summary>
    /// This header is a fixed literal and does not change with the UI language.
    /// </summary>
    private string _remoteUnitUniqueIdTitle = "IMEI/UUID";
    private string _remoteUnitTypeTitle = Res.common_RemoteUnitType;
    private string _remoteUnitInstallDateTitle = Res.common_RemoteUnitInstallDateTime;
    private string _commTypeTitle = Res.common_CommunicationType;
    private string _buildStatusTitle = Res.common_BuildStatus;
    private string _blockTitle = Res.common_Block;

    /// <summary>
    /// The collection expression starts the list empty rather than null.
    /// </summary>
    private List<Dictionary<string, string>> _dics = [];

    /// <summary>
    /// This holds the suyongga grid's view model, created and subscribed to in the constructor.
    /// </summary>
    private ItemsControlViewModel<InstallStatusDetailHistoryQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel> _suyonggaTotalInfoListVM;
    private SuyonggaTotalInfoDtoViewModel _selectedSuyongga;
    private bool _hasSingleSuyongga;

    private ColumnSelectorViewModel _columnSelectorVM;
    private bool _columnSelectorVisible;

    /// <summary>
    /// This keeps the parameters of the last paged query.
    /// </summary>
    private PaginationQueryItemViewModel<InstallStatusDetailHistoryQueryParameterDtoViewModel> _lastPageQueryParam;
    private ItemsControlViewModel<object, DataColumnItem> _dataGridColumnFilterListVM;
    private IEnumerable<DataColumnType> _checkedDataGridColumnTypeList;
    private bool _showInstallInfoManagementPopUp;
    private bool _installInfoManagementPopUpStatusAsNew;
    /// <summary>
    /// This is the backing value for IsProjectProhibitEnabled, which the constructor turns on only
    /// for the high-council, non-company role.
    /// </summary>
    private bool __isProjectProhibitEnabled;
    private bool _showPriorityWorkPopUp;
    private bool _showMemoManagementPopUp;
    private bool _showAsManagementPopUp;
    private bool _showBookMarkGroupPopup;
    private bool _hasOnlyRemoveItems;
    /// <summary>
    /// These two lists hold the rows that a bookmark action will add or remove.
    /// </summary>
    private IEnumerable<SuyonggaTotalInfoDtoViewModel> _suyonggaInfoListToBookmarkAdd;
    private IEnumerable<SuyonggaTotalInfoDtoViewModel> _suyonggaInfoListToBookmarkRemove;
    private bool _isShowMemoEnabled;
    private bool _isRegisterMemoEnabled;
    private bool _isRegisterASEnabled;
    private bool _isInstallDoneManagementEnabled;
    private bool _isInstallChangeManagementEnabled;
    private bool _isRemoteUnitDumpAsNotAvailableEnabled;
    private bool _isRemoteUnitDumpAsLostEnabled;
    private bool _isRemoteUnitInstallCancelRetrieveEnabled;
    /// <summary>
    /// The constructor sets the date to the current moment and the year from the global setting,
    /// when that setting parses.
    /// </summary>
    private DateTime _defectExpirationDate;
    private int _defectExpirationYear;

    // 커맨드
    private RelayCommand<object> _selectColumnCommand;
    private RelayCommand<object> _applyInterestSuyonggaCommand;
    private RelayCommand<object> _memoManagementCommand;
    private RelayCommand<object> _showMemoCommand;
    private RelayCommand<object> _excelExportCommand;
    private ICommand _overallBySuyonggaWithRemoteUnitCommand;
    private RelayCommand<object> _registerMemoCommand;
    private RelayCommand<object> _registerASManagementCommand;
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
    private RelayCommand<object> _defectExpirationDateChangeCommand;
    private RelayCommand<object> _priorityWorkCommand;
    private RelayCommand<object> _priorityWorkImposeCommand;
    private RelayCommand<object> _priorityWorkLiftCommand;
    private RelayCommand<object> _queryCommand;
    private RelayCommand<object> _projectSelectionChangedCommand;
    private RelayCommand<object> _companySelectionChangedCommand;
    private RelayCommand<object> _photoExportByPeriodLinkCommand;
    /// <summary>
    /// Because this field is static, every instance of the dialog shares it.
    /// </summary>
    private static RelayCommand<object> _testCommand;

    #endregion Fields

}
