/*
 * Backs a dialog for cancelling registered meter-unit work device by device. It keeps the selected
 * project and company-map ids in step with a shared query-parameter view model. It also owns a
 * paged, keyword-filterable list of Suyongga records whose page queries go through the main view
 * model's cancel-mode data query. The constructor wires things in order: it reads user and site
 * from the main singleton, creates cancel-mode query parameters, builds and weakly subscribes to
 * the list, and sets up column filtering. It then narrows and preselects the target project by
 * site group, authority and division. Changing the project or company-map id drops any targets
 * gathered for the previous selection.
 */
using LanvoRix;
using FensaTia;
using FensaTia.Localization;
using DorleZo;
using CommunityToolkit.Mvvm.Input;
using System.Collections;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.Data;
using System.Windows;
using Res = FensaTia.Localization.Res;

namespace NorveVio;

public partial class CancelRegisteredWorkManagementByDeviceViewModel : DialogViewModel
{
    /// <summary>
    /// Set once from the main view model singleton in the constructor; the init accessor allows no
    /// later reassignment outside an object initializer.
    /// </summary>
    public ViewModelMain MainVM { get; init; }
    /// <summary>
    /// Taken from the main view model's app configuration; the constructor reads its CompanyID,
    /// DivisionID, DivisionName and authority to decide which projects are offered and which is
    /// preselected.
    /// </summary>
    public UserItemInfo UserInfo { get; set; }

    private int _selectedProjectId;
    /// <summary>
    /// A changed id is copied into QueryParameterVM, and SelectedTargetSuyonggaList and
    /// TargetDataVM are cleared so targets from the previous project are dropped. The setter
    /// dereferences QueryParameterVM, so it must not be assigned before that view model exists; the
    /// constructor assigns it only after creating it.
    /// </summary>
    public int SelectedProjectId
    {
        get => _selectedProjectId;
        set
        {
            if (SetProperty(ref _selectedProjectId, value, nameof(SelectedProjectId)))
            {
                QueryParameterVM.SelectedProjectId = _selectedProjectId;
                SelectedTargetSuyonggaList = null;
                TargetDataVM = null;
            }
        }
    }

    private int _selectedProjectCompanyMapId;
    /// <summary>
    /// Same pattern as SelectedProjectId: a changed company-map id is copied into QueryParameterVM
    /// and the current target selection and target data are cleared.
    /// </summary>
    public int SelectedProjectCompanyMapId
    {
        get => _selectedProjectCompanyMapId;
        set
        {
            if (SetProperty(ref _selectedProjectCompanyMapId, value, nameof(SelectedProjectCompanyMapId)))
            {
                QueryParameterVM.SelectedProjectCompanyMapId = _selectedProjectCompanyMapId;
                SelectedTargetSuyonggaList = null;
                TargetDataVM = null;
            }
        }
    }
    private int _selectedTabIndex;
    public int SelectedTabIndex
    {
        get => _selectedTabIndex;
        set
        {
            SetProperty(ref _selectedTabIndex, value, nameof(SelectedTabIndex));
        }
    }


    private MeterUnitWorkRegisterManagementQueryParameterDtoViewModel _queryParameterVM;
    /// <summary>
    /// Holds the filter state carried by each list query; created in the constructor with
    /// AsCancelRegistered set, and written by the project and company-map setters.
    /// </summary>
    public MeterUnitWorkRegisterManagementQueryParameterDtoViewModel QueryParameterVM
    {
        get => _queryParameterVM;
        set => SetProperty(ref _queryParameterVM, value, nameof(QueryParameterVM));
    }

    private int _selectedSuyonggaCountByList;
    public int SelectedSuyonggaCountByList
    {
        get => _selectedSuyonggaCountByList;
        set
        {
            SetProperty(ref _selectedSuyonggaCountByList, value, nameof(SelectedSuyonggaCountByList));
        }
    }

    private bool _isSelectedCompanyCompleted;
    public bool IsSelectedCompanyCompleted
    {
        get => _isSelectedCompanyCompleted;
        set
        {
            SetProperty(ref _isSelectedCompanyCompleted, value, nameof(IsSelectedCompanyCompleted));
        }
    }


    private InstallStatusSummaryByProjectDtoViewModel _installStatusByProject;
    public InstallStatusSummaryByProjectDtoViewModel InstallStatusByProject
    {
        get => _installStatusByProject;
        set => SetProperty(ref _installStatusByProject, value, nameof(InstallStatusByProject));
    }

    private InstallStatusSummaryByProjectCompanyDtoViewModel _installStatusByProjectCompany;
    public InstallStatusSummaryByProjectCompanyDtoViewModel InstallStatusByProjectCompany
    {
        get => _installStatusByProjectCompany;
        set => SetProperty(ref _installStatusByProjectCompany, value, nameof(InstallStatusByProjectCompany));
    }

    private ServerCode _customerSite;
    public ServerCode CustomerSite
    {
        get => _customerSite;
        set => SetProperty(ref _customerSite, value, nameof(CustomerSite));
    }

    private string _customerSiteName;
    public string CustomerSiteName
    {
        get => _customerSiteName;
        set => SetProperty(ref _customerSiteName, value, nameof(CustomerSiteName));
    }

    private bool _asCompanyRole;
    public bool AsCompanyRole
    {
        get => _asCompanyRole;
        set => SetProperty(ref _asCompanyRole, value, nameof(AsCompanyRole));
    }

    private QueryFilterGroupType _queryFilterGroup;
    public QueryFilterGroupType QueryFilterGroup
    {
        get => _queryFilterGroup;
        set => SetProperty(ref _queryFilterGroup, value, nameof(QueryFilterGroup));
    }
    /// <summary>
    /// Column header captions, each defaulting to a localized resource string and settable with
    /// change notification; storage comes from the field keyword.
    /// </summary>
    public string ProjectNameTitle { get; set => SetProperty(ref field, value); } = Res.common_Project;
    public string CompanyTitle { get; set => SetProperty(ref field, value); } = Res.common_CompanyName;
    public string SuyonggaNameTitle { get; set => SetProperty(ref field, value); } = Res.common_SuyonggaName;
    public string CustomerNumberTitle { get; set => SetProperty(ref field, value); } = Res.common_CustomerNumber;
    public string SuyonggaManagementNumberTitle { get; set => SetProperty(ref field, value); } = Res.common_SuyonggaNumber;
    public string SuyonggaThingNumberTitle { get; set => SetProperty(ref field, value); } = Res.common_ThingNumber;
    public string SiGunGuTitle { get; set => SetProperty(ref field, value); } = Res.common_SiGunGu;
    public string AddressTitle { get; set => SetProperty(ref field, value); } = Res.common_Address;
    public string ManufacturerCompanyTitle { get; set => SetProperty(ref field, value); } = Res.common_Manufacturer;
    public string MeterUnitNumberTitle { get; set => SetProperty(ref field, value); } = Res.common_MeterUnitNumber;
    public string CaliberTypeTitle { get; set => SetProperty(ref field, value); } = Res.common_Caliber;
    public string MeterUnitTypeTitle { get; set => SetProperty(ref field, value); } = Res.common_MeterUnitType;
    public string MeterCategoryTitle { get; set => SetProperty(ref field, value); } = Res.common_Classification;
    public string MeterUnitReplaceDateTitle { get => field; set => SetProperty(ref field, value); } = Res.common_MeterUnitReplaceDateTime;
    public string FaucetStatusTitle { get => field; set => SetProperty(ref field, value); } = Res.common_ControlCode;
    public string BusinessSectorTitle { get; set => SetProperty(ref field, value); } = Res.common_BusinessSector;
    /// <summary>
    /// Unlike its neighbours this caption is a fixed literal, not a localized resource.
    /// </summary>
    public string RemoteUnitUniqueIdTitle { get; set => SetProperty(ref field, value); } = "IMEI/UUID";
    public string RemoteUnitTypeTitle { get; set => SetProperty(ref field, value); } = Res.common_RemoteUnitType;
    public string RemoteUnitInstallDateTitle { get; set => SetProperty(ref field, value); } = Res.common_RemoteUnitInstallDateTime;
    public string CommTypeTitle { get; set => SetProperty(ref field, value); } = Res.common_CommunicationType;
    public string BuildStatusTitle { get; set => SetProperty(ref field, value); } = Res.common_BuildStatus;
    public string BlockTitle { get; set => SetProperty(ref field, value); } = Res.common_Block;
    /// <summary>
    /// Starts as true, but the constructor assigns IsExcelExportEnabled = false early, so export is
    /// off when the dialog opens.
    /// </summary>
    private bool _isExcelExportEnabled = true;
    /// <summary>
    /// Backing store for the paged Suyongga list, typed by the query-parameter view model so page
    /// queries carry the current filters.
    /// </summary>
    private ItemsControlViewModel<
                MeterUnitWorkRegisterManagementQueryParameterDtoViewModel,
                SuyonggaTotalInfoDtoViewModel
            > _suyonggaTotalInfoListVM;

    private ColumnSelectorViewModel _columnSelectorVM;
    public ColumnSelectorViewModel ColumnSelectorVM
    {
        get => _columnSelectorVM;
        set
        {
            SetProperty(ref _columnSelectorVM, value, nameof(ColumnSelectorVM));
        }
    }

    private bool _columnSelectorVisible;
    public bool ColumnSelectorVisible
    {
        get => _columnSelectorVisible;
        set
        {
            SetProperty(ref _columnSelectorVisible, value, nameof(ColumnSelectorVisible));
        }
    }
    private bool _showBookMarkGroupPopup;
    public bool ShowBookMarkGroupPopup
    {
        get => _showBookMarkGroupPopup;
        set => SetProperty(ref _showBookMarkGroupPopup, value, nameof(ShowBookMarkGroupPopup));
    }

    private bool _hasOnlyRemoveItems;
    public bool HasOnlyRemoveItems
    { get => _hasOnlyRemoveItems; set => SetProperty(ref _hasOnlyRemoveItems, value, nameof(HasOnlyRemoveItems)); }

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

    private SuyonggaTotalInfoDtoViewModel _selectedSuyongga;

    private bool _hasSingleSuyongga;

    private PaginationQueryItemViewModel<
        MeterUnitWorkRegisterManagementQueryParameterDtoViewModel
    > _lastPageQueryParam;
    private ItemsControlViewModel<object, DataColumnItem> _dataGridColumnFilterListVM;

    private IEnumerable<DataColumnType> _checkedDataGridColumnTypeList;


    private IEnumerable<SuyonggaTotalInfoDtoViewModel> _selectedTargetSuyonggaList;
    List<SuyonggaTotalInfoDtoViewModel> _finalTarget = new();
    private RegisterUnregisterTargetDtoViewModel _targetDataVM;
    private IEnumerable<SuyonggaTotalInfoDtoViewModel> _targetSuyonggaList;
    private bool _isTargetSuyonggaListValid;

    /// <summary>
    /// Projects offered for selection; the constructor replaces it with a filtered copy of the main
    /// view model's project list.
    /// </summary>
    private ObservableCollection<TreeViewItemByProjectInfoViewModel> _targetProjectList = new();
    private TreeViewItemByProjectInfoViewModel _selectedTargetProject;

    /// <summary>
    /// Every MeterWorkerType value except 전체, evaluated lazily from the enum; 공동작업자 is the initial
    /// choice.
    /// </summary>
    private IEnumerable<MeterWorkerType> _meterWorkerTypes = Enum.GetValues<MeterWorkerType>().Where(c => c != MeterWorkerType.전체);
    private MeterWorkerType _selectedMeterWorkerType = MeterWorkerType.공동작업자;
    private MeterUnitWorkerRegistMngStatusDtoViewModel _meterUnitWorkerRegistMngStatusDtoVM;

    private MeterUnitWorkerManRegistStatusDtoViewModel _meterUnitWorkerManRegistStatusDtoVM;

    private bool _isWorkManViewVisible;
    private bool _isAllWorkViewVisible = true;

    private RelayCommand<object> _selectColumnCommand;
    private RelayCommand<object> _applyInterestSuyonggaCommand;
    private RelayCommand<object> _showMemoCommand;
    private RelayCommand<object> _excelExportCommand;
    private RelayCommand<object> _registerMemoCommand;
    private RelayCommand<object> _registerASCommand;
    private RelayCommand<object> _installDoneManagementCommand;
    private RelayCommand<object> _installChangeManagementCommand;
    private RelayCommand<object> _remoteUnitDumpAsNotAvailableCommand;
    private RelayCommand<object> _remoteUnitDumpAsLostCommand;
    private RelayCommand<object> _remoteUnitInstallCancelRetrieveCommand;
    private RelayCommand<object> _projectSelectionChangedCommand;
    private RelayCommand<object> _companySelectionChangedCommand;
    private RelayCommand<object> _queryCommand;
    private RelayCommand<object> _unRegisterCommand;
    private RelayCommand<object> _saveCommand;
    private RelayCommand<object> _targetClearCommand;
    private RelayCommand<object> _projectDetailInfoCommand;
    private RelayCommand<object> _workersTargetManagementCommand;
    private RelayCommand<object> _workersByHistorytStatusCommand;
    private RelayCommand<object> _overallBySuyonggaCommand;

    private List<Dictionary<string, string>> _dics = new();



    /// <summary>
    /// Steps run in a fixed order: QueryParameterVM is created before anything reads it, the list
    /// is built and subscribed, the column selector reuses the column filter list, and
    /// SelectedProjectId is assigned last because its setter writes into QueryParameterVM.
    /// </summary>
    public CancelRegisteredWorkManagementByDeviceViewModel(ViewModelBase parentViewModel = null) : base(parentViewModel)
    {
        WhoAmI = "계량기작업등록관리 - 작업취소관리 VM";

        MainVM = ViewModelMain.Instance;
        UserInfo = MainVM.AppConfig.UserInfo;

        CustomerSite = MainVM.CustomerSite;
        CustomerSiteName = MainVM.CustomerSiteName;


        QueryParameterVM = new MeterUnitWorkRegisterManagementQueryParameterDtoViewModel(this);
        // Marks every query issued from this dialog as a cancel-mode query.
        QueryParameterVM.AsCancelRegistered = true;



        // All three filter groups are reset to the NONE group so the dialog opens with no filter
        // group applied.
        QueryParameterVM.QueryFilterBySuyonggaVM.ResetFilter(QueryFilterGroupType.NONE, false);
        QueryParameterVM.QueryFilterByProjectVM.ResetFilter(QueryFilterGroupType.NONE, false);
        QueryParameterVM.QueryFilterByCancelVM.ResetFilter(QueryFilterGroupType.NONE, false);

        IsExcelExportEnabled = false;


        // The list is built only when none exists yet.
        if (SuyonggaTotalInfoListVM == null)
        {
            // The list receives the caller's parent view model rather than this one. Its display
            // name may be null when SuyonggaInfo is missing, while the category falls back to an
            // empty string; paging calls go to the main view model's cancel-mode query.
            SuyonggaTotalInfoListVM = new(parentViewModel)
            {
                IsTitleVisible = false,
                GetItemDisplayNameDelegate = (item) => item.SuyonggaInfo?.SuyonggaTitle,
                GetItemCategoryDelegate = (item) => item.SuyonggaInfo?.SuyonggaNumber ?? "",
                PageQueryDelegate = MainVM.DataQueryMeterUnitWorkRegisterManagementAsCancel
            };
            // Case-insensitive substring match on SuyonggaTitle: a blank or whitespace keyword
            // keeps every row, a row without a title is dropped, and a null row is kept because
            // the type test fails. Example: keyword "AB" is lowered to "ab" and keeps a row titled
            // "Cab 12".
            SuyonggaTotalInfoListVM.Filter = new((SuyonggaTotalInfoDtoViewModel obj) =>
            {
                if (obj is SuyonggaTotalInfoDtoViewModel suyongga)
                {
                    var keyword = SuyonggaTotalInfoListVM.SearchKeyword;
                    if (string.IsNullOrWhiteSpace(keyword))
                        return true;

                    keyword = keyword.ToLower();
                    return suyongga.SuyonggaInfo?.SuyonggaTitle?.ToLower().Contains(keyword) == true;
                }

                return true;
            });


            // Initialisation runs before LoadAsync; the load call is not awaited, so the
            // constructor carries on while loading proceeds.
            SuyonggaTotalInfoListVM.InitiaizeVM();

            SuyonggaTotalInfoListVM.LoadAsync(null);

            // Hands this view model's memo command to the list so the list's memo action runs the
            // same command.
            SuyonggaTotalInfoListVM.ShowMemoCommand = ShowMemoCommand;

            // WeakEventManager keeps only weak references to this view model, so the list's events
            // do not keep it alive. Event names are resolved by reflection from these strings, so
            // renaming an event on the list type means updating them here.
            WeakEventManager<ItemsControlViewModel<MeterUnitWorkRegisterManagementQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>, RunResultEventArgs>
                .AddHandler(SuyonggaTotalInfoListVM, "RunCompleted", RunCompleted);
            WeakEventManager<ItemsControlViewModel<MeterUnitWorkRegisterManagementQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>, EventArgs>
                .AddHandler(SuyonggaTotalInfoListVM, "ItemsLoaded", ItemsLoaded);
            WeakEventManager<ItemsControlViewModel<MeterUnitWorkRegisterManagementQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>, NotifyCollectionChangedEventArgs>
                .AddHandler(SuyonggaTotalInfoListVM, "ItemCollectionChanged", ItemCollectionChanged);

            WeakEventManager<ItemsControlViewModel<MeterUnitWorkRegisterManagementQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>, ItemsControlViewModel<MeterUnitWorkRegisterManagementQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>.ItemSelectionChangedEventArgs>
                .AddHandler(SuyonggaTotalInfoListVM, "ItemSelectionChanged", ItemSelectionChanged);
            WeakEventManager<ItemsControlViewModel<MeterUnitWorkRegisterManagementQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>, ItemsControlViewModel<MeterUnitWorkRegisterManagementQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>.ItemSelectionChangedEventArgs>
                .AddHandler(SuyonggaTotalInfoListVM, "ItemCheckedChanged", ItemCheckedChanged);
            WeakEventManager<ItemsControlViewModel<MeterUnitWorkRegisterManagementQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>, ItemsControlViewModel<MeterUnitWorkRegisterManagementQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>.CellSelectionChangedEventArgs>
                .AddHandler(SuyonggaTotalInfoListVM, "SelectedCellCollectionChanged", SelectedCellCollectionChanged);
            WeakEventManager<ItemsControlViewModel<MeterUnitWorkRegisterManagementQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>, ItemsControlViewModel<MeterUnitWorkRegisterManagementQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>.CellDoubleClickEventArgs>
                .AddHandler(SuyonggaTotalInfoListVM, "CellDoubleClick", CellDoubleClick);
            WeakEventManager<ItemsControlViewModel<MeterUnitWorkRegisterManagementQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>, BookMarkStatusChangedEventArgs>
                .AddHandler(SuyonggaTotalInfoListVM, "BookMarkStatusChanged", BookMarkStatusChanged);

            // Starts from the list's current selection, or null when nothing is selected.
            SelectedSuyongga = SuyonggaTotalInfoListVM.SelectedItem?.Payload;
        }


        // Column definitions for this screen's grid, chosen by its own filter target value.
        DataGridColumnFilterListVM = CreateDataGridColumnFilterListViewModel(DataGridColumnFilterTarget.계량기작업등록관리_작업취소관리);


        // The column selector gets the same filter list instance, so column choices made there act
        // on this grid; its height is fixed at 450.
        ColumnSelectorVM = new ColumnSelectorViewModel(this)
        {
            DataGridColumnFilterListVM = DataGridColumnFilterListVM,
            ColumnSelectorHeight = 450
        };


        // Despite the name this keeps only real projects, dropping dummy and select-all
        // placeholder entries; the query is deferred and is enumerated each time a
        // TargetProjectList copy is made from it.
        var dummyTargetProjects = MainVM.QueryFilterByMeterUnitVM.TargetProjectList.Where(i => !i.IsDummy && !i.IsSelectAllDummy);


        // Only sites whose group display name is 인천 restrict the list, and only for 고객사-target
        // users with 운영자 or 현장작업자 authority; every other path offers all real projects.
        if (MainVM.CustomerInfoVM.CustomerSite.GetDisplayAttributeInfo(DisplayAttrType.GROUPNAME) == "인천")
        {
            if (UserInfo.AuthorityItemInfo.AuthorityTarget == AuthorityTarget.고객사 || UserInfo.AuthorityItemInfo.AuthorityTarget == AuthorityTarget.고객사)
            {
                if (UserInfo.AuthorityItemInfo.AuthorityType == AuthorityType.운영자 || UserInfo.AuthorityItemInfo.AuthorityType == AuthorityType.현장작업자)
                {
                    // Example: with CompanyID 7 and maps (project 3, company 7) and (project 5,
                    // company 9), only project 3 is kept; if no project matches, the full list is
                    // used instead, so this filter alone never empties the choices.
                    var companymap = MainVM.ProjectCompanyInfoList
                         .Where(c => c.BuildCompanyId == UserInfo.CompanyID)
                         .Distinct();

                    var targets = dummyTargetProjects
                                  .Where(i => companymap.Select(c => c.ProjectId).Contains(i.Payload.ProjectId));

                    if (!targets.IsNullOrEmpty())
                    {
                        TargetProjectList = new(targets);
                    }
                    else
                    {
                        TargetProjectList = new(dummyTargetProjects);
                    }
                }
                else
                {
                    TargetProjectList = new(dummyTargetProjects);
                }
            }
            else
            {
                TargetProjectList = new(dummyTargetProjects);
            }
        }
        else
        {
            TargetProjectList = new(dummyTargetProjects);
        }

        // Division-based preselection applies only to 고객사-target users with a nonzero DivisionID;
        // everyone else gets the first project, or null when the list is empty.
        if (UserInfo.DivisionID != 0 && UserInfo.AuthorityItemInfo.AuthorityTarget == AuthorityTarget.고객사)
        {
            // At any other site, a utility-company user with a division gets the first project.
            if (
                MainVM.CustomerInfoVM.CustomerSite == ServerCode.인천 ||
                MainVM.CustomerInfoVM.CustomerSite == ServerCode.인천_외부
                )
            {
                // Takes the first project whose name contains the division name, e.g. division
                // "North" matches "North Zone Meters"; without a match it falls back to the first
                // project.
                var userProject = TargetProjectList.Where(c => c.Payload.ProjectName.Contains(UserInfo.DivisionName))
                                                    .FirstOrDefault();

                if (userProject != null)
                    SelectedTargetProject = userProject;
                else
                    SelectedTargetProject = TargetProjectList.FirstOrDefault();
            }
            else
                SelectedTargetProject = TargetProjectList.FirstOrDefault();
        }
        else
        {
            SelectedTargetProject = TargetProjectList.FirstOrDefault();

        }


        // 0 stands for no project when the list is empty. The assignment runs the setter, which
        // syncs QueryParameterVM and clears any target selection.
        SelectedProjectId = SelectedTargetProject == null ? 0 : SelectedTargetProject.Payload.ProjectId;
        // SelectedProjcetID is a separate member from the SelectedProjectId the setter writes, so
        // it is set here explicitly.
        QueryParameterVM.SelectedProjcetID = SelectedProjectId;

        // Both status view models start with no parent.
        MeterUnitWorkerRegistMngStatusDtoVM = new(null);
        MeterUnitWorkerManRegistStatusDtoVM = new(null);
    }
}
