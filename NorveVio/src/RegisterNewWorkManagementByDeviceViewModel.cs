/*
 * Builds and holds the state of a dialog that registers new meter-unit work. The constructor pulls
 * the user, the customer site and lookup lists from the shared ViewModelMain instance. It creates
 * a paged suyongga list whose page queries go to
 * MainVM.DataQueryMeterUnitWorkRegisterManagementAsNew, and it subscribes to that list's events
 * through WeakEventManager. It then narrows the project list by site group and user authority,
 * picks a starting project and copies its id into QueryParameterVM. From then on, property setters
 * keep QueryParameterVM in step with the chosen project, company mapping and tab, and they clear
 * the current target selection whenever the project or company changes.
 */
using AutoUpdaterDotNET;
using CommunityToolkit.Mvvm.DependencyInjection;
using CommunityToolkit.Mvvm.Input;
using CommunityToolkit.Mvvm.Messaging;
using LanvoRix;
using FensaTia;
using FensaTia.Localization;
using PellaRen;
using AlraVio;
using DorleZo;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.Linq;
using System.Windows;

namespace NorveVio;

public partial class RegisterNewWorkManagementByDeviceViewModel : DialogViewModel
{
    /// <summary>
    /// parentViewModel may be null; it is passed both to the base dialog and to the suyongga list
    /// built below, so the list's parent is this dialog's parent, not this view-model.
    /// </summary>
    public RegisterNewWorkManagementByDeviceViewModel(ViewModelBase parentViewModel = null) : base(parentViewModel)
    {
        WhoAmI = "계량기작업등록관리 - 신규등록관리 VM";
        // Everything that follows reads through MainVM, so ViewModelMain.Instance must already
        // hold AppConfig, the customer site and the code lists before this dialog is created.
        MainVM = ViewModelMain.Instance;
        UserInfo = MainVM.AppConfig.UserInfo;
        CustomerSite = MainVM.CustomerSite;
        CustomerSiteName = MainVM.CustomerSiteName;

        // The query parameter object gets this view-model as its parent. Its three filter groups
        // are reset before the suyongga list is built and starts loading.
        QueryParameterVM = new MeterUnitWorkRegisterManagementQueryParameterDtoViewModel(this);
        QueryParameterVM.QueryFilterBySuyonggaVM.ResetFilter();
        QueryParameterVM.QueryFilterByProjectVM.ResetFilter();
        QueryParameterVM.QueryFilterByCancelVM.ResetFilter();

        IsExcelExportEnabled = false;


        // The list is built only when no list is assigned yet, so the event subscriptions below
        // are added once for a given list.
        if (SuyonggaTotalInfoListVM == null)
        {
            // Items show their suyongga title and are grouped by suyongga number, with a null
            // number mapped to an empty category. Paging is delegated to the main view-model's
            // query for new registrations.
            SuyonggaTotalInfoListVM = new ItemsControlViewModel<MeterUnitWorkRegisterManagementQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>(parentViewModel)
            {
                IsTitleVisible = false,
                GetItemDisplayNameDelegate = (item) => item.SuyonggaInfo.SuyonggaTitle,
                GetItemCategoryDelegate = (item) => item.SuyonggaInfo.SuyonggaNumber ?? "",
                PageQueryDelegate = MainVM.DataQueryMeterUnitWorkRegisterManagementAsNew
            };
            // Matches are a case-insensitive substring test on the title: a keyword of "apt" keeps
            // an item titled "Seoul APT 101". A blank or null keyword, or a null item, lets the
            // item through.
            SuyonggaTotalInfoListVM.Filter = obj =>
            {
                if (obj != null)
                {
                    string keyword = SuyonggaTotalInfoListVM.SearchKeyword;
                    if (string.IsNullOrWhiteSpace(keyword)) return true;
                    keyword = keyword.ToLower();
                    return obj.SuyonggaInfo.SuyonggaTitle.ToLower().Contains(keyword);
                }
                return true;
            };
            // Initialization must come before loading. LoadAsync is not awaited, so the
            // constructor goes on while the first page is still being fetched.
            SuyonggaTotalInfoListVM.InitiaizeVM();
            SuyonggaTotalInfoListVM.LoadAsync();
            // The list reuses this view-model's memo command, so showing a memo from a list row
            // runs the same command as the dialog.
            SuyonggaTotalInfoListVM.ShowMemoCommand = ShowMemoCommand;
            // WeakEventManager keeps the list from holding this view-model alive. Events are
            // matched by their string names, and a name that does not exist on the list type makes
            // AddHandler throw.
            WeakEventManager<ItemsControlViewModel<MeterUnitWorkRegisterManagementQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>, RunResultEventArgs>.AddHandler(SuyonggaTotalInfoListVM, "RunCompleted", RunCompleted);
            WeakEventManager<ItemsControlViewModel<MeterUnitWorkRegisterManagementQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>, EventArgs>.AddHandler(SuyonggaTotalInfoListVM, "ItemsLoaded", ItemsLoaded);
            WeakEventManager<ItemsControlViewModel<MeterUnitWorkRegisterManagementQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>, NotifyCollectionChangedEventArgs>.AddHandler(SuyonggaTotalInfoListVM, "ItemCollectionChanged", ItemCollectionChanged);
            WeakEventManager<ItemsControlViewModel<MeterUnitWorkRegisterManagementQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>, ItemsControlViewModel<MeterUnitWorkRegisterManagementQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>.ItemSelectionChangedEventArgs>.AddHandler(SuyonggaTotalInfoListVM, "ItemSelectionChanged", ItemSelectionChanged);
            WeakEventManager<ItemsControlViewModel<MeterUnitWorkRegisterManagementQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>, ItemsControlViewModel<MeterUnitWorkRegisterManagementQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>.ItemSelectionChangedEventArgs>.AddHandler(SuyonggaTotalInfoListVM, "ItemCheckedChanged", ItemCheckedChanged);
            WeakEventManager<ItemsControlViewModel<MeterUnitWorkRegisterManagementQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>, ItemsControlViewModel<MeterUnitWorkRegisterManagementQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>.CellSelectionChangedEventArgs>.AddHandler(SuyonggaTotalInfoListVM, "SelectedCellCollectionChanged", SelectedCellCollectionChanged);
            WeakEventManager<ItemsControlViewModel<MeterUnitWorkRegisterManagementQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>, ItemsControlViewModel<MeterUnitWorkRegisterManagementQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>.CellDoubleClickEventArgs>.AddHandler(SuyonggaTotalInfoListVM, "CellDoubleClick", CellDoubleClick);
            WeakEventManager<ItemsControlViewModel<MeterUnitWorkRegisterManagementQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>, BookMarkStatusChangedEventArgs>.AddHandler(SuyonggaTotalInfoListVM, "BookMarkStatusChanged", BookMarkStatusChanged);
            // This reads whatever the list has selected at this moment, which may be nothing
            // because loading has not finished. The null-conditional keeps that case at null.
            SelectedSuyongga = SuyonggaTotalInfoListVM.SelectedItem?.Payload;
        }


        // Placeholder rows, the dummy and the select-all entry, are dropped. The query stays lazy
        // and is enumerated each time a collection is built from it below.
        var projects = MainVM.QueryFilterByMeterUnitVM.TargetProjectList.Where(i => !i.IsDummy && !i.IsSelectAllDummy);

        // Projects are narrowed to the user's company only on sites whose GROUPNAME display
        // attribute equals "melvazo". Every other site gets all projects.
        if (MainVM.CustomerInfoVM.CustomerSite.GetDisplayAttributeInfo(LanvoRix.DisplayAttrType.GROUPNAME) == "melvazo")
        {
            // Within such sites, the narrowing applies only to users whose authority target is 업체
            // or 개발사 and whose authority type is 운영자 or 현장작업자.
            if (this.UserInfo.AuthorityItemInfo.AuthorityTarget == LanvoRix.AuthorityTarget.업체 || this.UserInfo.AuthorityItemInfo.AuthorityTarget == LanvoRix.AuthorityTarget.개발사)
            {
                if (this.UserInfo.AuthorityItemInfo.AuthorityType == LanvoRix.AuthorityType.운영자 || this.UserInfo.AuthorityItemInfo.AuthorityType == LanvoRix.AuthorityType.현장작업자)
                {
                    // These are the project-company mappings whose build company is the user's
                    // company. Distinct uses the mapping objects' own equality.
                    var companymap = MainVM.ProjectCompanyInfoList.Where(c => c.BuildCompanyId == UserInfo.CompanyID).Distinct();
                    // A project stays when its id appears among the mapped project ids. Example:
                    // company 7 mapped to projects 3 and 5 keeps only projects 3 and 5.
                    var targetF = projects.Where(i => companymap.Select(c => c.ProjectId).Contains(i.Payload.ProjectId));
                    // When the user's company maps to no listed project, the full list is used
                    // instead, so this narrowing never empties a list that had projects.
                    if (!targetF.IsNullOrEmpty())
                    {
                        TargetProjectList = new ObservableCollection<TreeViewItemByProjectInfoViewModel>(targetF);
                    }
                    else
                    {
                        TargetProjectList = new ObservableCollection<TreeViewItemByProjectInfoViewModel>(projects);
                    }


                }
                else
                {
                    TargetProjectList = new ObservableCollection<TreeViewItemByProjectInfoViewModel>(projects);
                }
            }
            else
            {
                TargetProjectList = new ObservableCollection<TreeViewItemByProjectInfoViewModel>(projects);
            }
        }
        else
        {
            TargetProjectList = new ObservableCollection<TreeViewItemByProjectInfoViewModel>(projects);
        }

        // Division-based preselection applies only to 업체 users with a nonzero division id.
        // Everyone else starts on the first project in the list.
        if (UserInfo.DivisionID != 0 && UserInfo.AuthorityItemInfo.AuthorityTarget == LanvoRix.AuthorityTarget.업체)
        {
            // Only on the 인천 and 인천_외부 sites is the first project whose name contains the user's
            // division name preselected. Example: division "North" picks "North Block Project"
            // ahead of earlier projects.
            if (MainVM.CustomerInfoVM.CustomerSite == ServerCode.인천 || MainVM.CustomerInfoVM.CustomerSite == ServerCode.인천_외부)
            {
                var targetProject = TargetProjectList.Where(c => c.Payload.ProjectName.Contains(UserInfo.DivisionName)).FirstOrDefault();
                if (targetProject != null)
                {
                    SelectedTargetProject = targetProject;
                }
                else
                {
                    SelectedTargetProject = TargetProjectList.FirstOrDefault();
                }
            }
            else
            {
                SelectedTargetProject = TargetProjectList.FirstOrDefault();
            }
        }
       
        else
        {
            SelectedTargetProject = TargetProjectList.FirstOrDefault();
        }
        // An empty project list gives id 0. Because the backing field already starts at 0, that
        // case changes nothing in the SelectedProjectId setter, and
        // QueryParameterVM.SelectedProjectId is not written.
        SelectedProjectId = SelectedTargetProject == null ? 0 : SelectedTargetProject.Payload.ProjectId;
        // QueryParameterVM has a separately named SelectedProjcetID. It is set directly here, so
        // it carries the starting id even when the setter above did not fire.
        QueryParameterVM.SelectedProjcetID = SelectedProjectId;

        // The column selector is given the same filter list instance, so checking a column in the
        // selector changes the list the grid reads.
        DataGridColumnFilterListVM = CreateDataGridColumnFilterListViewModel(DataGridColumnFilterTarget.계량기작업등록관리_신규등록);
        ColumnSelectorVM = new ColumnSelectorViewModel(this)
        {
            DataGridColumnFilterListVM = DataGridColumnFilterListVM,
            ColumnSelectorHeight = 450,
        };


        // Both status holders start with a null parent and are replaced or filled later.
        MeterUnitWorkerRegistMngStatusDtoVM = new MeterUnitWorkerRegistMngStatusDtoViewModel(null);
        MeterUnitWorkerManRegistStatusDtoVM = new MeterUnitWorkerManRegistStatusDtoViewModel(null);

        // A dummy "선택하세요" entry always sits at index 0, ahead of the worker-type codes from
        // MainVM.
        WorkerTypeList = new ObservableCollection<CommonCodeInfoDtoViewModel>();
        WorkerTypeList.Add(new CommonCodeInfoDtoViewModel(null) { IsDummy = true, MstDisplayName = "선택하세요" });
        WorkerTypeList.AddRange(MainVM.CommonCodeByWorkerTypeList);

        // With exactly one real worker type, that type is preselected. With zero or several, the
        // placeholder is selected so the user must choose. Example: codes {A} selects A, and codes
        // {A, B} selects the placeholder.
        if (MainVM.CommonCodeByWorkerTypeList.Count() == 1)
        {
            SelectedWorkerType = WorkerTypeList.Where(c => !c.IsDummy).FirstOrDefault();
        }
        else
        {
            SelectedWorkerType = WorkerTypeList.First();
        }

        WorkerReasonList = new ObservableCollection<CommonCodeInfoDtoViewModel>();
        WorkerReasonList.Add(new CommonCodeInfoDtoViewModel(null) { IsDummy = true, MstDisplayName = "선택하세요" });
        WorkerReasonList.AddRange(MainVM.CommonCodeByWorkReasonList);
        // The work reason always starts on the placeholder, whatever number of reasons exists.
        SelectedWorkerReason = WorkerReasonList.First();
    }

    #region [속성]
    /// <summary>
    /// This is set only in the constructor, and every other property that reads site or user data
    /// depends on it.
    /// </summary>
    public ViewModelMain MainVM { get; init; }

    public UserItemInfo UserInfo { get; set; }

    private AlraVio.QuarelixMapViewModel _mapVM;
    public AlraVio.QuarelixMapViewModel MapVM
    {
        get { return _mapVM; }
        set { SetProperty(ref _mapVM, value); }
    }

    private MeterUnitWorkRegisterManagementQueryParameterDtoViewModel _queryParameterVM;
    public MeterUnitWorkRegisterManagementQueryParameterDtoViewModel QueryParameterVM
    {
        get { return _queryParameterVM; }
        set { SetProperty(ref _queryParameterVM, value); }
    }

    /// <summary>
    /// This instance is also handed to ColumnSelectorVM. Replacing it here does not update the
    /// selector's reference.
    /// </summary>
    private ItemsControlViewModel<object, DataColumnItem> _dataGridColumnFilterListVM;
    public ItemsControlViewModel<object, DataColumnItem> DataGridColumnFilterListVM
    {
        get { return _dataGridColumnFilterListVM; }
        set { SetProperty(ref _dataGridColumnFilterListVM, value); }
    }

    private IEnumerable<DataColumnType> _checkedDataGridColumnTypeList;
    public IEnumerable<DataColumnType> CheckedDataGridColumnTypeList
    {
        get { return _checkedDataGridColumnTypeList; }
        set { SetProperty(ref _checkedDataGridColumnTypeList, value); }
    }

    /// <summary>
    /// The project id that the suyongga queries run against.
    /// </summary>
    private int _selectedProjectId;
    public int SelectedProjectId
    {
        get { return _selectedProjectId; }
        set
        {
            // SetProperty returns true only when the value actually changes, so re-selecting the
            // same project keeps the current targets.
            if (SetProperty(ref _selectedProjectId, value))
            {
                // The new id is copied into the query parameters and the chosen target suyonggas
                // and target data are dropped, since they belonged to the previous project.
                QueryParameterVM.SelectedProjectId = _selectedProjectId;
                SelectedTargetSuyonggaList = null;
                TargetDataVM = null;
            }
        }
    }
    private int _selectedProjectCompanyMapId;
    public int SelectedProjectCompanyMapId
    {
        get { return _selectedProjectCompanyMapId; }
        set
        {
            // Works like the project id setter: a real change updates the query parameters and
            // clears the targets tied to the previous company mapping.
            if (SetProperty(ref _selectedProjectCompanyMapId, value))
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
        get { return _selectedTabIndex; }
        set
        {
            // Tabs 2 and 3 turn off the list's pagination actions, and every other tab turns them
            // on. Example: moving from tab 1 to tab 3 disables them, and moving from 3 back to 0
            // enables them.
            if (SetProperty(ref _selectedTabIndex, value))
            {
                if (_selectedTabIndex == 2 || _selectedTabIndex == 3)
                {
                    // The null check covers a tab change made before the suyongga list exists.
                    if (SuyonggaTotalInfoListVM != null)
                    {
                        SuyonggaTotalInfoListVM.IsPaginationActionEnabled = false;
                    }
                }
                else
                {
                    if (SuyonggaTotalInfoListVM != null)
                    {
                        SuyonggaTotalInfoListVM.IsPaginationActionEnabled = true;
                    }
                }
            }
        }
    }

    /// <summary>
    /// Starts true, so queries begin in by-suyongga mode.
    /// </summary>
    private bool _isSuyonggaInfoTabSelected = true;
    public bool IsSuyonggaInfoTabSelected
    {
        get { return _isSuyonggaInfoTabSelected; }
        set
        {
            // Any switch between the suyongga view and the other view resets all three filter
            // groups, so filters set in one mode do not carry into the other.
            if (SetProperty(ref _isSuyonggaInfoTabSelected, value))
            {
                QueryParameterVM.QueryFilterBySuyonggaVM.ResetFilter();
                QueryParameterVM.QueryFilterByProjectVM.ResetFilter();
                QueryParameterVM.QueryFilterByCancelVM.ResetFilter();

                if (QueryParameterVM != null)
                {
                    // BySuyongga mirrors this flag and decides which mode the next query uses.
                    QueryParameterVM.BySuyongga = _isSuyonggaInfoTabSelected;
                }

                OnPropertyChanged(nameof(IsViewBottomPanel));
            }
        }
    }

    private bool _isExcelUploadTabSelected;
    public bool IsExcelUploadTabSelected
    {
        get { return _isExcelUploadTabSelected; }
        set
        {
            if (SetProperty(ref _isExcelUploadTabSelected, value))
            {
                OnPropertyChanged(nameof(IsViewBottomPanel));
            }
        }
    }

    private bool _isASRequestTabSelected;
    public bool IsASRequestTabSelected
    {
        get { return _isASRequestTabSelected; }
        set
        {
            if (SetProperty(ref _isASRequestTabSelected, value))
            {
                OnPropertyChanged(nameof(IsViewBottomPanel));
            }
        }
    }

    /// <summary>
    /// The bottom panel is computed, not stored. It hides when either the AS request tab or the
    /// Excel upload tab is selected, which is why those two setters raise a change for it.
    /// </summary>
    public bool IsViewBottomPanel
    {
        get
        {
            if (IsASRequestTabSelected || IsExcelUploadTabSelected)
            {
                return false;
            }
            return true;
        }
    }
    private bool _isGisViewSelected;
    public bool IsGisViewSelected
    {
        get { return _isGisViewSelected; }
        set { SetProperty(ref _isGisViewSelected, value); }
    }

    /// <summary>
    /// Column header texts start from localized resource strings. The setters allow a header to be
    /// replaced at run time with change notification.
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

    private string _manufacturerCompanyTitle = Res.common_Manufacturer;

    public string ManufacturerCompanyTitle
    {
        get { return _manufacturerCompanyTitle; }
        set { SetProperty(ref _manufacturerCompanyTitle, value); }
    }

    private string _meterUnitNumberTitle = Res.common_MeterUnitNumber;

    public string MeterUnitNumberTitle
    {
        get { return _meterUnitNumberTitle; }
        set { SetProperty(ref _meterUnitNumberTitle, value); }
    }

    private string _caliberTypeTitle = Res.common_Caliber;
    public string CaliberTypeTitle
    {
        get { return _caliberTypeTitle; }
        set { SetProperty(ref _caliberTypeTitle, value); }
    }

    private string _meterUnitTypeTitle = Res.common_MeterUnitType;
    public string MeterUnitTypeTitle
    {
        get { return _meterUnitTypeTitle; }
        set { SetProperty(ref _meterUnitTypeTitle, value); }
    }

    private string _meterCategoryTitle = Res.common_Classification;
    public string MeterCategoryTitle
    {
        get { return _meterCategoryTitle; }
        set { SetProperty(ref _meterCategoryTitle, value); }
    }

    private string _meterUnitReplaceDateTitle = Res.common_MeterUnitReplaceDateTime;

    public string MeterUnitReplaceDateTitle
    {
        get { return _meterUnitReplaceDateTitle; }
        set { SetProperty(ref _meterUnitReplaceDateTitle, value); }
    }

    private string _faucetStatusTitle = Res.common_ControlCode;

    public string FaucetStatusTitle
    {
        get { return _faucetStatusTitle; }
        set { SetProperty(ref _faucetStatusTitle, value); }
    }

    private string _businessSectorTitle = Res.common_BusinessSector;

    public string BusinessSectorTitle
    {
        get { return _businessSectorTitle; }
        set { SetProperty(ref _businessSectorTitle, value); }
    }

    /// <summary>
    /// This header is a fixed literal rather than a resource string, so it reads the same in every
    /// language.
    /// </summary>
    private string _remoteUnitUniqueIdTitle = "IMEI/UUID";
    public string RemoteUnitUniqueIdTitle
    {
        get { return _remoteUnitUniqueIdTitle; }
        set { SetProperty(ref _remoteUnitUniqueIdTitle, value); }
    }

    private string _remoteUnitTypeTitle = Res.common_RemoteUnitType;

    public string RemoteUnitTypeTitle
    {
        get { return _remoteUnitTypeTitle; }
        set { SetProperty(ref _remoteUnitTypeTitle, value); }
    }

    private string _remoteUnitInstallDateTitle = Res.common_RemoteUnitInstallDateTime;
    public string RemoteUnitInstallDateTitle
    {
        get { return _remoteUnitInstallDateTitle; }
        set { SetProperty(ref _remoteUnitInstallDateTitle, value); }
    }

    private string _commTypeTitle = Res.common_CommunicationType;
    public string CommTypeTitle
    {
        get { return _commTypeTitle; }
        set { SetProperty(ref _commTypeTitle, value); }
    }

    private string _buildStatusTitle = Res.common_BuildStatus;
    public string BuildStatusTitle
    {
        get { return _buildStatusTitle; }
        set { SetProperty(ref _buildStatusTitle, value); }
    }

    private string _blockTitle = Res.common_Block;
    public string BlockTitle
    {
        get { return _blockTitle; }
        set { SetProperty(ref _blockTitle, value); }
    }
    private bool _showBookMarkGroupPopup;

    private bool _hasOnlyRemoveItems;

    private bool _isExcelExportEnabled = true;
    /// <summary>
    /// Starts empty rather than null, so it can be added to without a null check.
    /// </summary>
    private List<MeterJobRegistWorkersSetRequestDTO> _finalTarget = new List<MeterJobRegistWorkersSetRequestDTO>();

    private ColumnSelectorViewModel _columnSelectorVM;

    public ColumnSelectorViewModel ColumnSelectorVM
    {
        get { return _columnSelectorVM; }
        set { SetProperty(ref _columnSelectorVM, value); }
    }

    private bool _columnSelectorVisible;
    /// <summary>
    /// The job type starts at 전체.
    /// </summary>
    private MeterJobType _targetMeterJobType = MeterJobType.전체;
    private SuyonggaUploadResultInfoDtoViewModel _uploadResultInfo = new SuyonggaUploadResultInfoDtoViewModel(null);
    /// <summary>
    /// Starts true, so disposed faucets are excluded unless the user turns this off.
    /// </summary>
    private bool _isExcludeDisposedFaucet = true;
    public bool IsExcludeDisposedFaucet
    {
        get { return _isExcludeDisposedFaucet; }
        set { SetProperty(ref _isExcludeDisposedFaucet, value); }
    }
    /// <summary>
    /// The initializer only guarantees a non-null collection until the constructor replaces it with
    /// the placeholder-first list.
    /// </summary>
    private ObservableCollection<CommonCodeInfoDtoViewModel> _workerTypeList = new ObservableCollection<CommonCodeInfoDtoViewModel>();
    public ObservableCollection<CommonCodeInfoDtoViewModel> WorkerTypeList
    {
        get { return _workerTypeList; }
        set { SetProperty(ref _workerTypeList, value); }
    }
    /// <summary>
    /// This non-null starting value is overwritten in the constructor by either the placeholder or
    /// the single real worker type.
    /// </summary>
    private CommonCodeInfoDtoViewModel _selectedWorkerType = new CommonCodeInfoDtoViewModel(null);
    public CommonCodeInfoDtoViewModel SelectedWorkerType
    {
        get { return _selectedWorkerType; }
        set { SetProperty(ref _selectedWorkerType, value); }
    }

    private ObservableCollection<CommonCodeInfoDtoViewModel> _workerReasonList = new ObservableCollection<CommonCodeInfoDtoViewModel>();
    public ObservableCollection<CommonCodeInfoDtoViewModel> WorkerReasonList
    {
        get { return _workerReasonList; }
        set { SetProperty(ref _workerReasonList, value); }
    }
    /// <summary>
    /// Like the worker type, this starts non-null and is set to the placeholder by the constructor.
    /// </summary>
    private CommonCodeInfoDtoViewModel _selectedWorkerReason = new CommonCodeInfoDtoViewModel(null);
    public CommonCodeInfoDtoViewModel SelectedWorkerReason
    {
        get { return _selectedWorkerReason; }
        set { SetProperty(ref _selectedWorkerReason, value); }
    }

    /// <summary>
    /// 수용가 리스트 프로퍼티
    /// </summary>
    private ItemsControlViewModel<MeterUnitWorkRegisterManagementQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel> _suyonggaTotalInfoListVM;
    /// <summary>
    /// The paged, filterable suyongga list built in the constructor. The tab setter toggles its
    /// pagination.
    /// </summary>
    public ItemsControlViewModel<MeterUnitWorkRegisterManagementQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel> SuyonggaTotalInfoListVM
    {
        get { return _suyonggaTotalInfoListVM; }
        set { SetProperty(ref _suyonggaTotalInfoListVM, value); }
    }

    /// <summary>
    /// Starts empty. The constructor then replaces it with the authority-filtered project list.
    /// </summary>
    private ObservableCollection<TreeViewItemByProjectInfoViewModel> _targetProjectList = new ObservableCollection<TreeViewItemByProjectInfoViewModel>();

    /// <summary>
    /// 수용가 개별 항목
    /// </summary>
    private SuyonggaTotalInfoDtoViewModel _selectedSuyongga;
    // SelectedSuyongga: the copy built is in RegisterNewWorkManagementByDeviceViewModel.PropertiesAndCommands.cs


    private IEnumerable<SuyonggaTotalInfoDtoViewModel> _suyonggaInfoListToBookmarkAdd;
    private IEnumerable<SuyonggaTotalInfoDtoViewModel> _suyonggaInfoListToBookmarkRemove;

    /// <summary>
    /// Flags that gate the dialog's actions, such as memo, AS registration, install management and
    /// remote unit disposal.
    /// </summary>
    private bool _hasSingleSuyongga;

    private bool _isShowMemoEnabled;

    private bool _isRegisterMemoEnabled;

    private bool _isRegisterASEnabled;

    private bool _isInstallDoneManagementEnabled;

    private bool _isInstallChangeManagementEnabled;

    private bool _isRemoteUnitDumpAsNotAvailableEnabled;

    private bool _isRemoteUnitDumpAsLostEnabled;

    private bool _isRemoteUnitInstallCancelRetrieveEnabled;

   


    /// <summary>
    /// 수용가 리스트 마지막 페이지 쿼리조건
    /// </summary>
    private PaginationQueryItemViewModel<MeterUnitWorkRegisterManagementQueryParameterDtoViewModel> _lastPageQueryParam;
    /// <summary>
    /// The target selection and target data that the project and company setters set to null when
    /// they change.
    /// </summary>
    private IEnumerable<SuyonggaTotalInfoDtoViewModel> _selectedTargetSuyonggaList;
    private MeterUnitRegisterTargetDtoViewModel _targetDataVM;
    private IEnumerable<SuyonggaTotalInfoDtoViewModel> _targetSuyonggaList;
    private bool _isTargetSuyonggaListValid;
    private string _selectedExcelFilePath;

    private bool _isVerifySectionHighlighted;
    private bool _isUploadFinished;

    private string _toolTipByCalibrationCodeAnomaly;

    /// <summary>
    /// 수용가수(리스트)
    /// </summary>
    private int _selectedSuyonggaCountByList;
    // SelectedSuyonggaCountByList: the copy built is in RegisterNewWorkManagementByDeviceViewModel.PropertiesAndCommands.cs
    /// <summary>
    /// 출력수용가수
    /// </summary>
    private int _displaySuyonggaCount;
    // DisplaySuyonggaCount: the copy built is in RegisterNewWorkManagementByDeviceViewModel.PropertiesAndCommands.cs
    // DisplaySuyonggaCountLabel and its field: the copy built is in RegisterNewWorkManagementByDeviceViewModel.PropertiesAndCommands.cs (computed label)

    /// <summary>
    ///  선택된 수용가수(지도)
    /// </summary>
    private int _selectedSuyonggaCountByMap;
    // SelectSuyonggaCountLabel and its field: the copy built is in RegisterNewWorkManagementByDeviceViewModel.PropertiesAndCommands.cs (computed label)

    /// <summary>
    /// 작업수[전체, 전기화재차단기 일체형 제외, 중수도 제외, Lora monitor 제외]
    /// </summary>
    private MeterUnitWorkerRegistMngStatusDtoViewModel _meterUnitWorkerRegistMngStatusDtoVM;
    private MeterUnitWorkerManRegistStatusDtoViewModel _meterUnitWorkerManRegistStatusDtoVM;

    private bool _isSelectedCompanyCompleted;

    private ServerCode _customerSite;
    private string _customerSiteName;
    private bool _asCompanyRole;
    private QueryFilterGroupType _queryFilterGroup;
    private TreeViewItemByProjectInfoViewModel _selectedTargetProject;

    // 상세 뷰용
    private IEnumerable<MeterWorkerType> _meterWorkerTypes = Enum.GetValues<MeterWorkerType>().Where(c => c != MeterWorkerType.전체);
    /// <summary>
    /// The detail view's worker type list leaves out 전체, so this default of 공동작업자 is always one of
    /// its entries.
    /// </summary>
    private MeterWorkerType _selectedMeterWorkerType = MeterWorkerType.공동작업자;
    /// <summary>
    /// By default the all-work view is shown and the work-man view is hidden.
    /// </summary>
    private bool _isWorkManViewVisible;
    private bool _isAllWorkViewVisible = true;

    /// <summary>
    /// 이벤트(M_ACTION) 로그 정보를 가지고 있는 변수
    /// </summary>
    private MeterJobStatusInfoPerCompany _lastMeterJobStatusInfoPerCompany;
    /// <summary>
    /// Starts as an empty list of string-keyed dictionaries.
    /// </summary>
    List<Dictionary<string, string>> _dics = new List<Dictionary<string, string>>();
    #endregion

    #region [명령]
    /// <summary>
    /// Relay commands take an untyped parameter from the view.
    /// </summary>
    private RelayCommand<object> _selectColumnCommand;
    private RelayCommand<object> _applyInterestSuyonggaCommand;
    private RelayCommand<object> _showMemoCommand;
    private RelayCommand<object> _excelExportCommand;

    private RelayCommand<object> _queryCommand;
    private RelayCommand<object> _projectSelectionChangedCommand;
    private RelayCommand<object> _companySelectionChangedCommand;
  
    private RelayCommand<object> _saveCommand;
    private RelayCommand<object> _targetClearCommand;
    private RelayCommand<object> _registerCommand;
    private RelayCommand<object> _formDownloadCommand;
    private RelayCommand<object> _targetUploadCommand;
    private RelayCommand<object> _targetUploadResultCommand;
    private RelayCommand<object> _projectDetailInfoCommand;
    private RelayCommand<object> _workersTargetManagementCommand;
    private RelayCommand<object> _workersByHistorytStatusCommand;
    private RelayCommand<object> _overallBySuyonggaCommand;
    #endregion
}
