/*
 * Holds the state of a dialog that registers or modifies AS companies for remote-unit projects. It
 * drives two paged project lists: one fed by MainVM.DataQueryASCompanyManagementProjectList and
 * one by MainVM.DataQueryASCompanyManagementMaintenanceList. Each list has its own query parameter
 * object, a name filter and its own set of weakly attached event handlers. The constructor builds
 * the summary view model, both query parameter objects and both lists in that order, and each list
 * starts loading as soon as it is built. Setters on ProgressStatus and SelectedProjectCompanyInfo
 * push their values into QueryParameterVM, so the project list's query follows the form, while the
 * maintenance list's query does not.
 */
using System;
using System.Windows;
using System.Windows.Input;
using System.Text.Json;
using System.Runtime.CompilerServices;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Linq;
using System.Runtime.Versioning;
using System.Net.Http;
using System.Diagnostics.CodeAnalysis;
using Microsoft.Web.WebView2.Core;
using Microsoft.Win32;
using System.Windows.Interop;
using FensaTia;
using LanvoRix;
using DorleZo;
using AlraVio;
using ObvoTo;
using BelraRia;
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using Microsoft.Web.WebView2.Wpf;

namespace NorveVio;

public partial class RegisterASCompanyByRemoteUnitViewModel : DialogViewModel
{
    /// <summary>
    /// Set once in the constructor from ViewModelMain.Instance; both list view models take their
    /// page query delegates from it.
    /// </summary>
    public ViewModelMain MainVM { get; init; }
    /// <summary>
    /// Copied from MainVM.AppConfig in the constructor and passed on to the
    /// ProjectInfoSummaryViewModel created there.
    /// </summary>
    public UserItemInfo UserInfo { get; set; }

    ProjectInfoSummaryViewModel? _projectInfoSummaryVM;
    /// <summary>
    /// Created in the constructor only when still null, through ??=, with this view model as its
    /// parent.
    /// </summary>
    public ProjectInfoSummaryViewModel? ProjectInfoSummaryVM
    {
        get { return _projectInfoSummaryVM; }
        set { SetProperty(ref _projectInfoSummaryVM, value); }
    }

    ASCompanyProjectCompanyInfoDtoViewModel _targetProjectCompanyInfo;
    public ASCompanyProjectCompanyInfoDtoViewModel TargetProjectCompanyInfo
    {
        get { return _targetProjectCompanyInfo; }
        set { SetProperty(ref _targetProjectCompanyInfo, value); }
    }

    IEnumerable<CompanyInfoDtoViewModel> _aSCompanyList;
    /// <summary>
    /// Starts as an empty sequence of ProjectCompanyInfoDtoViewModel, which compiles only because
    /// that type is assignable to CompanyInfoDtoViewModel and IEnumerable&lt;T&gt; is covariant.
    /// </summary>
    public IEnumerable<CompanyInfoDtoViewModel> ASCompanyList
    {
        get { return _aSCompanyList; }
        set { SetProperty(ref _aSCompanyList, value); }
    }

    CompanyInfoDtoViewModel? _aSCompany;
    /// <summary>
    /// Declared non-nullable, but it is null after construction because it takes FirstOrDefault of
    /// the empty ASCompanyList.
    /// </summary>
    public CompanyInfoDtoViewModel ASCompany
    {
        get { return _aSCompany; }
        set { SetProperty(ref _aSCompany, value); }
    }

    string _projectMaintenaceMapKey;
    public string ProjectMaintenaceMapKey
    {
        get { return _projectMaintenaceMapKey; }
        set { SetProperty(ref _projectMaintenaceMapKey, value); }
    }

    int _projectMaintenanceMapId;
    public int ProjectMaintenanceMapId
    {
        get { return _projectMaintenanceMapId; }
        set { SetProperty(ref _projectMaintenanceMapId, value); }
    }

    int _projectCompanyMapId;
    public int ProjectCompanyMapId
    {
        get { return _projectCompanyMapId; }
        set { SetProperty(ref _projectCompanyMapId, value); }
    }

    DateTime _contractDate;
    public DateTime ContractDate
    {
        get { return _contractDate; }
        set { SetProperty(ref _contractDate, value); }
    }

    BudgetItemInfo? _projectBudget = null;
    /// <summary>
    /// Starts as null and is not set by the constructor.
    /// </summary>
    public BudgetItemInfo ProjectBudget
    {
        get { return _projectBudget; }
        set { SetProperty(ref _projectBudget, value); }
    }

    DateTime _startDate;
    public DateTime StartDate
    {
        get { return _startDate; }
        set
        {
            // SetProperty returns true only when the value actually changes, so setting the same
            // start date again does not overwrite an EndDate the user has edited since.
            if (SetProperty(ref _startDate, value))
            {
                // 기간연장인 경우에 사용하므로 1년으로 함.
                this.EndDate = _startDate.AddYears(1).AddDays(-1);
            }
        }
    }

    DateTime _endDate;
    /// <summary>
    /// Can be set on its own, but any later change to StartDate replaces it with the derived
    /// one-year end.
    /// </summary>
    public DateTime EndDate
    {
        get { return _endDate; }
        set { SetProperty(ref _endDate, value); }
    }

    FensaTia.PersonInChargeViewModel _projectManagerInfo;
    public FensaTia.PersonInChargeViewModel ProjectManagerInfo
    {
        get { return _projectManagerInfo; }
        set { SetProperty(ref _projectManagerInfo, value); }
    }

    FensaTia.PersonInChargeViewModel _fieldManagerInfo;
    public FensaTia.PersonInChargeViewModel FieldManagerInfo
    {
        get { return _fieldManagerInfo; }
        set { SetProperty(ref _fieldManagerInfo, value); }
    }

    string? _contractInfo;
    public string ContractInfo
    {
        get { return _contractInfo; }
        set { SetProperty(ref _contractInfo, value); }
    }

    AsProgressStatus _asProgressStatus;
    /// <summary>
    /// Kept apart from ProgressStatus below. Changing it does not touch either query parameter
    /// object.
    /// </summary>
    public AsProgressStatus AsProgressStatus
    {
        get { return _asProgressStatus; }
        set { SetProperty(ref _asProgressStatus, value); }
    }

    int _contractCount;
    /// <summary>
    /// Stored as its own value and not computed from any list here.
    /// </summary>
    public int ContractCount
    {
        get { return _contractCount; }
        set { SetProperty(ref _contractCount, value); }
    }

    int _attatchedFileCount;
    /// <summary>
    /// Not derived from AttatchedFileList; the two must be kept in step by whoever sets them.
    /// </summary>
    public int AttatchedFileCount
    {
        get { return _attatchedFileCount; }
        set { SetProperty(ref _attatchedFileCount, value); }
    }

    IEnumerable<FileInfoViewModel> _attatchedFileList;
    public IEnumerable<FileInfoViewModel> AttatchedFileList
    {
        get { return _attatchedFileList; }
        set { SetProperty(ref _attatchedFileList, value); }
    }

    bool _isActive;
    public bool IsActive
    {
        get { return _isActive; }
        set { SetProperty(ref _isActive, value); }
    }

    string? _memo;
    public string Memo
    {
        get { return _memo; }
        set { SetProperty(ref _memo, value); }
    }

    bool _isEditMode = false;
    public bool IsEditMode
    {
        get { return _isEditMode; }
        set
        {
            // The label only changes when the flag flips. The field starts as false and the
            // constructor never sets it, so OkContents keeps its base value until IsEditMode first
            // changes.
            if (SetProperty(ref _isEditMode, value))
            {
                if (_isEditMode == true)
                {
                    // Edit mode shows "수정" on the OK button.
                    base.OkContents = "수정";
                }
                else
                {
                    // Leaving edit mode puts "등록" back on the OK button.
                    base.OkContents = "등록";
                }
            }
        }
    }

    ASCompanyManagementQueryParameterDtoViewModel _queryParameterVM;
    /// <summary>
    /// Query input for the project list. It carries QueryCommand and ExcelExportCommand and
    /// receives the current ProgressStatus and selected project.
    /// </summary>
    public ASCompanyManagementQueryParameterDtoViewModel QueryParameterVM
    {
        get { return _queryParameterVM; }
        set { SetProperty(ref _queryParameterVM, value); }
    }

    ItemsControlViewModel<ASCompanyManagementQueryParameterDtoViewModel, ASCompanyProjectCompanyInfoDtoViewModel> _projectCompanyInfoListVM;
    public ItemsControlViewModel<ASCompanyManagementQueryParameterDtoViewModel, ASCompanyProjectCompanyInfoDtoViewModel> ProjectCompanyInfoListVM
    {
        get { return _projectCompanyInfoListVM; }
        set { SetProperty(ref _projectCompanyInfoListVM, value); }
    }

    ASCompanyProjectCompanyInfoDtoViewModel? _selectedProjectCompanyInfo;
    public ASCompanyProjectCompanyInfoDtoViewModel SelectedProjectCompanyInfo
    {
        get { return _selectedProjectCompanyInfo; }
        set
        {
            // Side effects run only when the selection really changes. Assigning the same item
            // again leaves the query parameter and display name untouched.
            if (SetProperty(ref _selectedProjectCompanyInfo, value))
            {
                if (this.QueryParameterVM != null)
                {
                    // Keeps the project list's query parameter pointing at the selected project.
                    // Before QueryParameterVM exists, this step is skipped.
                    this.QueryParameterVM.ASCompanyProjectCompanyInfo = _selectedProjectCompanyInfo;
                }
                // Builds "ProjectName / AggregatedCompanyName". A project "A" with company "B"
                // shows "A / B", and clearing the selection sets the display name to null.
                SelectedSelectedProjectCompanyDisplayName = _selectedProjectCompanyInfo == null ? null :
                    _selectedProjectCompanyInfo.ProjectCompanyInfo.ProjectName + " / " +
                    _selectedProjectCompanyInfo.ProjectCompanyInfo.AggregatedCompanyName;
            }
        }
    }

    PaginationQueryItemViewModel<ASCompanyManagementQueryParameterDtoViewModel>? _lastPageQueryParam = null;
    public PaginationQueryItemViewModel<ASCompanyManagementQueryParameterDtoViewModel> LastPageQueryParam
    {
        get { return _lastPageQueryParam; }
        set { SetProperty(ref _lastPageQueryParam, value); }
    }

    string? _selectedSelectedProjectCompanyDisplayName;
    public string? SelectedSelectedProjectCompanyDisplayName
    {
        get { return _selectedSelectedProjectCompanyDisplayName; }
        set { SetProperty(ref _selectedSelectedProjectCompanyDisplayName, value); }
    }

    ASCompanyManagementQueryParameterDtoViewModel _queryParameterByMaintenanceVM;
    /// <summary>
    /// Query input for the maintenance list. Unlike QueryParameterVM, it has no ExcelExportCommand,
    /// and ProgressStatus changes are not pushed into it.
    /// </summary>
    public ASCompanyManagementQueryParameterDtoViewModel QueryParameterByMaintenanceVM
    {
        get { return _queryParameterByMaintenanceVM; }
        set { SetProperty(ref _queryParameterByMaintenanceVM, value); }
    }

    ItemsControlViewModel<ASCompanyManagementQueryParameterDtoViewModel, ASCompanyProjectCompanyInfoDtoViewModel> _projectCompanyInfoListByMaintenanceVM;
    public ItemsControlViewModel<ASCompanyManagementQueryParameterDtoViewModel, ASCompanyProjectCompanyInfoDtoViewModel> ProjectCompanyInfoListByMaintenanceVM
    {
        get { return _projectCompanyInfoListByMaintenanceVM; }
        set { SetProperty(ref _projectCompanyInfoListByMaintenanceVM, value); }
    }

    ASCompanyProjectCompanyInfoDtoViewModel? _selectedProjectCompanyInfoByMaintenance;
    public ASCompanyProjectCompanyInfoDtoViewModel SelectedProjectCompanyInfoByMaintenance
    {
        get { return _selectedProjectCompanyInfoByMaintenance; }
        // A plain setter: unlike SelectedProjectCompanyInfo, it does not update
        // QueryParameterByMaintenanceVM or any display name.
        set { SetProperty(ref _selectedProjectCompanyInfoByMaintenance, value); }
    }

    PaginationQueryItemViewModel<ASCompanyManagementQueryParameterDtoViewModel>? _lastPageQueryParamByMaintenance = null;
    public PaginationQueryItemViewModel<ASCompanyManagementQueryParameterDtoViewModel> LastPageQueryParamByMaintenance
    {
        get { return _lastPageQueryParamByMaintenance; }
        set { SetProperty(ref _lastPageQueryParamByMaintenance, value); }
    }

    IEnumerable<ProjectType> _projectTypeList;
    public IEnumerable<ProjectType> ProjectTypeList
    {
        get { return _projectTypeList; }
        set { SetProperty(ref _projectTypeList, value); }
    }

    IEnumerable<ProgressStatus> _progressStatusList;
    /// <summary>
    /// Filled from Enum.GetValues, which returns the enum values sorted by their underlying numeric
    /// value.
    /// </summary>
    public IEnumerable<ProgressStatus> ProgressStatusList
    {
        get { return _progressStatusList; }
        set { SetProperty(ref _progressStatusList, value); }
    }

    ProgressStatus _progressStatus;
    public ProgressStatus ProgressStatus
    {
        get { return _progressStatus; }
        set
        {
            // Only reacts to a real change of value.
            if (SetProperty(ref _progressStatus, value))
            {
                // Only the project list's query follows this value. In the constructor,
                // ProgressStatus is first set before QueryParameterVM exists, so this branch is
                // skipped there and the value is passed through the object initializer instead.
                if (this.QueryParameterVM != null)
                    this.QueryParameterVM.ProgressStatus = _progressStatus;
            }
        }
    }

    bool _isAttatchedFileManagerVisible;
    public bool IsAttatchedFileManagerVisible
    {
        get { return _isAttatchedFileManagerVisible; }
        set { SetProperty(ref _isAttatchedFileManagerVisible, value); }
    }

    ASCompanyProjectCompanyInfoDtoViewModel _attatchedFileSelectedProjectCompanyInfoByMaintenance;
    public ASCompanyProjectCompanyInfoDtoViewModel AttatchedFileSelectedProjectCompanyInfoByMaintenance
    {
        get { return _attatchedFileSelectedProjectCompanyInfoByMaintenance; }
        set { SetProperty(ref _attatchedFileSelectedProjectCompanyInfoByMaintenance, value); }
    }

    #region ProjectCategory

    CommunityToolkit.Mvvm.Input.RelayCommand<object>? _excelExportCommand;
    /// <summary>
    /// The command is created on the first read of the property and the same instance is returned
    /// afterwards. The constructor reads it when building QueryParameterVM.
    /// </summary>
    public ICommand ExcelExportCommand => _excelExportCommand ?? (_excelExportCommand = new RelayCommand<object>(OnExcelExport, CanExcelExport));

    CommunityToolkit.Mvvm.Input.RelayCommand<object>? _queryCommand;
    public ICommand QueryCommand => _queryCommand ?? (_queryCommand = new RelayCommand<object>(OnQuery, CanQuery));

    CommunityToolkit.Mvvm.Input.RelayCommand<object>? _queryByMaintenanceCommand;
    /// <summary>
    /// Created lazily in the same way and handed to QueryParameterByMaintenanceVM, so the two lists
    /// are queried by different commands.
    /// </summary>
    public ICommand QueryByMaintenanceCommand => _queryByMaintenanceCommand ?? (_queryByMaintenanceCommand = new RelayCommand<object>(OnQueryByMaintenance, CanQueryByMaintenance));
    #endregion

    #region RegisterCategory
    CommunityToolkit.Mvvm.Input.RelayCommand<object>? _registerASCompanyCommand;

    CommunityToolkit.Mvvm.Input.RelayCommand<object>? _registerCancelASCompanyCommand;

    CommunityToolkit.Mvvm.Input.RelayCommand<object>? _maintenanceItemModifyCommand;

    CommunityToolkit.Mvvm.Input.RelayCommand<object>? _maintenanceItemDeleteCommand;

    CommunityToolkit.Mvvm.Input.RelayCommand<object>? _aSCompanyHistoryCommand;

    CommunityToolkit.Mvvm.Input.RelayCommand<object>? _fileManagementCommand;
    #endregion

    public RegisterASCompanyByRemoteUnitViewModel(ViewModelBase? parentViewModel = null) : base(parentViewModel)
    {
        // Sets WhoAmI before anything else, so the name is already set while the rest of the
        // constructor runs.
        this.WhoAmI = "단말기 AS업체 대상관리-등록/수정 VM";

        // Must come before reading UserInfo and before building the lists, because both use
        // MainVM.
        this.MainVM = ViewModelMain.Instance;
        this.UserInfo = MainVM.AppConfig.UserInfo;
        this.TitleText = "단말기 AS업체 대상관리-등록/수정";

        this.ProgressStatusList = Enum.GetValues<ProgressStatus>();
        // Takes the first of the sorted enum values as the starting status. QueryParameterVM is
        // still null here, so only the field is set.
        this.ProgressStatus = this.ProgressStatusList.FirstOrDefault();

        this.ASCompanyList = Enumerable.Empty<ProjectCompanyInfoDtoViewModel>();
        // ASCompanyList was just set to empty, so this always leaves ASCompany null.
        this.ASCompany = ASCompanyList.FirstOrDefault();

        // The summary view model receives this view model as its parent and shares the same
        // MainVM.
        this.ProjectInfoSummaryVM ??= new ProjectInfoSummaryViewModel(this.UserInfo, this){ MainVM = this.MainVM};

        // One list object holding the two remote-unit project types is passed to both query
        // parameter objects, so both offer the same choice and share the same instance.
        var projectTypeList = new List<ProjectType>() { ProjectType.원격단말_유지보수, ProjectType.원격단말_신규 };

        // Reading QueryCommand and ExcelExportCommand here creates both commands on the spot.
        this.QueryParameterVM = new ASCompanyManagementQueryParameterDtoViewModel(this)
        {
            QueryCommand = this.QueryCommand,
            ExcelExportCommand = this.ExcelExportCommand,
            ProgressStatus = this.ProgressStatus,
            ProgressStatusList = this.ProgressStatusList,
            ProjectTypeList = projectTypeList
        };

        // Always null at this point in the constructor, so the project list is always built. The
        // check only guards against building it twice.
        if (this.ProjectCompanyInfoListVM == null)
        {
            // The list shows each item by ProjectName and groups it by its ProjectCompanyMapId
            // turned into text, so an id of 42 gives the category "42".
            this.ProjectCompanyInfoListVM = new ItemsControlViewModel<ASCompanyManagementQueryParameterDtoViewModel, ASCompanyProjectCompanyInfoDtoViewModel>(this)
            {
                IsTitleVisible = false,
                GetItemDisplayNameDelegate = (item) =>
                {
                    return item.ProjectCompanyInfo.ProjectName;
                },
                GetItemCategoryDelegate = (item) =>
                {
                    return $"{item.ProjectCompanyInfo.ProjectCompanyMapId}";
                },
                PageQueryDelegate = MainVM.DataQueryASCompanyManagementProjectList
            };
            // In the project list, the search keyword is matched against the project name.
            // The match ignores case through ToLower on both sides.
            this.ProjectCompanyInfoListVM.Filter = (obj) =>
            {
                // Objects of any other type are never filtered out.
                if (obj is ASCompanyProjectCompanyInfoDtoViewModel viewModel)
                {
                    string? searchKeyword = this.ProjectCompanyInfoListVM.SearchKeyword;
                    // A null, empty or whitespace-only keyword shows every item.
                    if (string.IsNullOrWhiteSpace(searchKeyword)) return true;
                    searchKeyword = searchKeyword.ToLower();
                    return viewModel.ProjectCompanyInfo.ProjectName.ToLower().Contains(searchKeyword);
                }
                return true;
            };
            // InitiaizeVM is called before LoadAsync, and both are called before any event handler
            // below is attached.
            this.ProjectCompanyInfoListVM.InitiaizeVM();
            this.ProjectCompanyInfoListVM.LoadAsync();

            // WeakEventManager holds the handlers weakly, so the list does not keep this view
            // model alive. The event is found by its string name at run time, so each name must
            // match an event on ItemsControlViewModel exactly, or AddHandler throws.
            WeakEventManager<ItemsControlViewModel<ASCompanyManagementQueryParameterDtoViewModel, ASCompanyProjectCompanyInfoDtoViewModel>, RunResultEventArgs>
                .AddHandler(this.ProjectCompanyInfoListVM, "RunCompleted", RunCompleted);
            WeakEventManager<ItemsControlViewModel<ASCompanyManagementQueryParameterDtoViewModel, ASCompanyProjectCompanyInfoDtoViewModel>, EventArgs>
                .AddHandler(this.ProjectCompanyInfoListVM, "ItemsLoaded", ItemsLoaded);
            WeakEventManager<ItemsControlViewModel<ASCompanyManagementQueryParameterDtoViewModel, ASCompanyProjectCompanyInfoDtoViewModel>, NotifyCollectionChangedEventArgs>
                .AddHandler(this.ProjectCompanyInfoListVM, "ItemCollectionChanged", ItemCollectionChanged);
            WeakEventManager<ItemsControlViewModel<ASCompanyManagementQueryParameterDtoViewModel, ASCompanyProjectCompanyInfoDtoViewModel>, ItemsControlViewModel<ASCompanyManagementQueryParameterDtoViewModel, ASCompanyProjectCompanyInfoDtoViewModel>.ItemSelectionChangedEventArgs>
                .AddHandler(this.ProjectCompanyInfoListVM, "ItemSelectionChanged", ItemSelectionChanged);
            WeakEventManager<ItemsControlViewModel<ASCompanyManagementQueryParameterDtoViewModel, ASCompanyProjectCompanyInfoDtoViewModel>, ItemsControlViewModel<ASCompanyManagementQueryParameterDtoViewModel, ASCompanyProjectCompanyInfoDtoViewModel>.ItemSelectionChangedEventArgs>
                .AddHandler(this.ProjectCompanyInfoListVM, "ItemCheckedChanged", ItemCheckedChanged);
            WeakEventManager<ItemsControlViewModel<ASCompanyManagementQueryParameterDtoViewModel, ASCompanyProjectCompanyInfoDtoViewModel>, ItemsControlViewModel<ASCompanyManagementQueryParameterDtoViewModel, ASCompanyProjectCompanyInfoDtoViewModel>.CellSelectionChangedEventArgs>
                .AddHandler(this.ProjectCompanyInfoListVM, "SelectedCellCollectionChanged", SelectedCellCollectionChanged);
            WeakEventManager<ItemsControlViewModel<ASCompanyManagementQueryParameterDtoViewModel, ASCompanyProjectCompanyInfoDtoViewModel>, ItemsControlViewModel<ASCompanyManagementQueryParameterDtoViewModel, ASCompanyProjectCompanyInfoDtoViewModel>.CellDoubleClickEventArgs>
                .AddHandler(this.ProjectCompanyInfoListVM, "CellDoubleClick", CellDoubleClick);
            WeakEventManager<ItemsControlViewModel<ASCompanyManagementQueryParameterDtoViewModel, ASCompanyProjectCompanyInfoDtoViewModel>, BookMarkStatusChangedEventArgs>
                .AddHandler(this.ProjectCompanyInfoListVM, "BookMarkStatusChanged", BookMarkStatusChanged);

            // Goes through the property setter, so when the list already has a selected item,
            // QueryParameterVM and the display name are updated too. Otherwise the selection stays
            // null.
            this.SelectedProjectCompanyInfo = ProjectCompanyInfoListVM.SelectedItem?.Payload;
        }

        // Built after the project list, and unlike QueryParameterVM it is not given
        // ExcelExportCommand.
        this.QueryParameterByMaintenanceVM = new ASCompanyManagementQueryParameterDtoViewModel(this)
        {
            QueryCommand = this.QueryByMaintenanceCommand,
            ProgressStatus = this.ProgressStatus,
            ProgressStatusList = this.ProgressStatusList,
            ProjectTypeList = projectTypeList
        };

        // Also always null at this point, so the maintenance list is always built as well.
        if (this.ProjectCompanyInfoListByMaintenanceVM == null)
        {
            // Uses the same display name and category rules as the project list.
            this.ProjectCompanyInfoListByMaintenanceVM = new ItemsControlViewModel<ASCompanyManagementQueryParameterDtoViewModel, ASCompanyProjectCompanyInfoDtoViewModel>(this)
            {
                IsTitleVisible = false,
                GetItemDisplayNameDelegate = (item) =>
                {
                    return item.ProjectCompanyInfo.ProjectName;
                },
                GetItemCategoryDelegate = (item) =>
                {
                    return $"{item.ProjectCompanyInfo.ProjectCompanyMapId}";
                },
                PageQueryDelegate = MainVM.DataQueryASCompanyManagementMaintenanceList
            };
            // Same name filter as the project list, but it reads this list's own SearchKeyword, so
            // the two search boxes work independently.
            this.ProjectCompanyInfoListByMaintenanceVM.Filter = (obj) =>
            {
                if (obj is ASCompanyProjectCompanyInfoDtoViewModel viewModel)
                {
                    string? searchKeyword = this.ProjectCompanyInfoListByMaintenanceVM.SearchKeyword;
                    if (string.IsNullOrWhiteSpace(searchKeyword)) return true;
                    searchKeyword = searchKeyword.ToLower();
                    return viewModel.ProjectCompanyInfo.ProjectName.ToLower().Contains(searchKeyword);
                }
                return true;
            };
            // Same order as the project list: InitiaizeVM first, then LoadAsync, then the
            // handlers.
            this.ProjectCompanyInfoListByMaintenanceVM.InitiaizeVM();
            this.ProjectCompanyInfoListByMaintenanceVM.LoadAsync();

            // Each event is wired to a ByMaintenance handler, so events from the two lists never
            // reach the same method.
            WeakEventManager<ItemsControlViewModel<ASCompanyManagementQueryParameterDtoViewModel, ASCompanyProjectCompanyInfoDtoViewModel>, RunResultEventArgs>
                .AddHandler(this.ProjectCompanyInfoListByMaintenanceVM, "RunCompleted", RunCompletedByMaintenance);
            WeakEventManager<ItemsControlViewModel<ASCompanyManagementQueryParameterDtoViewModel, ASCompanyProjectCompanyInfoDtoViewModel>, EventArgs>
                .AddHandler(this.ProjectCompanyInfoListByMaintenanceVM, "ItemsLoaded", ItemsLoadedByMaintenance);
            WeakEventManager<ItemsControlViewModel<ASCompanyManagementQueryParameterDtoViewModel, ASCompanyProjectCompanyInfoDtoViewModel>, NotifyCollectionChangedEventArgs>
                .AddHandler(this.ProjectCompanyInfoListByMaintenanceVM, "ItemCollectionChanged", ItemCollectionChangedByMaintenance);
            WeakEventManager<ItemsControlViewModel<ASCompanyManagementQueryParameterDtoViewModel, ASCompanyProjectCompanyInfoDtoViewModel>, ItemsControlViewModel<ASCompanyManagementQueryParameterDtoViewModel, ASCompanyProjectCompanyInfoDtoViewModel>.ItemSelectionChangedEventArgs>
                .AddHandler(this.ProjectCompanyInfoListByMaintenanceVM, "ItemSelectionChanged", ItemSelectionChangedByMaintenance);
            WeakEventManager<ItemsControlViewModel<ASCompanyManagementQueryParameterDtoViewModel, ASCompanyProjectCompanyInfoDtoViewModel>, ItemsControlViewModel<ASCompanyManagementQueryParameterDtoViewModel, ASCompanyProjectCompanyInfoDtoViewModel>.ItemSelectionChangedEventArgs>
                .AddHandler(this.ProjectCompanyInfoListByMaintenanceVM, "ItemCheckedChanged", ItemCheckedChangedByMaintenance);
            WeakEventManager<ItemsControlViewModel<ASCompanyManagementQueryParameterDtoViewModel, ASCompanyProjectCompanyInfoDtoViewModel>, ItemsControlViewModel<ASCompanyManagementQueryParameterDtoViewModel, ASCompanyProjectCompanyInfoDtoViewModel>.CellSelectionChangedEventArgs>
                .AddHandler(this.ProjectCompanyInfoListByMaintenanceVM, "SelectedCellCollectionChanged", SelectedCellCollectionChangedByMaintenance);
            WeakEventManager<ItemsControlViewModel<ASCompanyManagementQueryParameterDtoViewModel, ASCompanyProjectCompanyInfoDtoViewModel>, ItemsControlViewModel<ASCompanyManagementQueryParameterDtoViewModel, ASCompanyProjectCompanyInfoDtoViewModel>.CellDoubleClickEventArgs>
                .AddHandler(this.ProjectCompanyInfoListByMaintenanceVM, "CellDoubleClick", CellDoubleClickByMaintenance);
            WeakEventManager<ItemsControlViewModel<ASCompanyManagementQueryParameterDtoViewModel, ASCompanyProjectCompanyInfoDtoViewModel>, BookMarkStatusChangedEventArgs>
                .AddHandler(this.ProjectCompanyInfoListByMaintenanceVM, "BookMarkStatusChanged", BookMarkStatusChangedByMaintenance);

            // Starts from this list's current selection, or null. The setter has no side effects,
            // so nothing else changes.
            this.SelectedProjectCompanyInfoByMaintenance = ProjectCompanyInfoListByMaintenanceVM.SelectedItem?.Payload;
        }
    }
}
