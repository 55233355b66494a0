/*
 * Drives a board that lists customers (Suyongga rows) with their AS requests and lets the user
 * approve, reject, delete, inspect, export or bookmark them. The constructor wires a paged list
 * view model to MainVM's board query, a keyword filter and eight weak event handlers, and it
 * builds a column filter list from AppConfig that is shared with the column selector and the Excel
 * export. Commands mostly open other menus through Overlay.RequestMenu; the ones that change data
 * (bookmark removal, AS delete, reject) save through MainVM and then broadcast a
 * DataReloadRequestMessageWithTarget. This view model registers for that message in InitMessaging
 * and reloads itself, so a successful save refreshes the board. Bookmark edits are tracked by
 * BookMarkStatusChanged, which sets IsDirty and the add and remove lists that
 * ApplyInterestSuyonggaCommand acts on. Dispose removes the handlers and message registrations
 * that the constructor and InitMessaging added.
 */
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.DependencyInjection;
using CommunityToolkit.Mvvm.Input;
using CommunityToolkit.Mvvm.Messaging;
using LanvoRix;
using FensaTia;
using DorleZo;
using ObvoTo;
using FensaTia.Localization;
using PellaRen;
using EldaVio;
using System.Data;
using System.Collections.Specialized;
using System.Runtime.CompilerServices;


namespace NorveVio;


/// <summary>
/// AS승인관리게시판 화면
/// </summary>
public partial class ASGrantManageBoardViewModel : DialogViewModel
{
    /// <summary>
    /// 라이브 필터 대상 DataGrid의 필터링 가능 컬럼 리스트 ViewModel
    /// </summary>
    private ItemsControlViewModel<object, DataColumnItem>? _dataGridColumnFilterListVM;
    /// <summary>
    /// Assigned once in the constructor and handed to ColumnSelectorVM as the same instance, so
    /// checking a column in the selector changes what the Excel export reads through
    /// ColumnSelectorVM.DataGridColumnFilterListVM.CheckedItems.
    /// </summary>
    public ItemsControlViewModel<object, DataColumnItem>? DataGridColumnFilterListVM
    {
        get => _dataGridColumnFilterListVM;
        set => SetProperty(ref _dataGridColumnFilterListVM, value);
    }

    /// <summary>
    /// 체크된 DataGrid의 컬럼 종류 리스트
    /// </summary>
    private IEnumerable<DataColumnType>? _checkedDataGridColumnTypeList;
    /// <summary>
    /// Recomputed by the column list's ItemCheckedChanged handler from the currently checked items;
    /// that handler also uses it to decide which AppConfig column entries get IsSelected = true.
    /// </summary>
    public IEnumerable<DataColumnType>? CheckedDataGridColumnTypeList
    {
        get => _checkedDataGridColumnTypeList;
        set => SetProperty(ref _checkedDataGridColumnTypeList, value);
    }

    /// <summary>
    /// 화면 설명
    /// </summary>
    private string _description = "AS접수 승인관리(AS접수 신청목록, 승인관리)";
    public string Description
    {
        get => _description;
        set => SetProperty(ref _description, value);
    }

    // 조회필터
    private NoticeBoardByAsGrantManagementQueryParameterDtoViewModel _queryParameterVM;
    /// <summary>
    /// Created in the constructor with this view model's QueryCommand and ExcelExportCommand; its
    /// QueryFilterVM.CurrentQueryFilterItem supplies the period written into both Excel exports and
    /// the dates copied into the meter history link.
    /// </summary>
    public NoticeBoardByAsGrantManagementQueryParameterDtoViewModel QueryParameterVM
    {
        get => _queryParameterVM;
        set => SetProperty(ref _queryParameterVM, value);
    }


    /// <summary>
    /// 컬럼 선택 VM
    /// </summary>
    private ColumnSelectorViewModel? _columnSelectorVM;
    /// <summary>
    /// Holds the same column filter list as DataGridColumnFilterListVM; both Excel export paths
    /// check this property for null before adding the checked columns to a row.
    /// </summary>
    public ColumnSelectorViewModel? ColumnSelectorVM
    {
        get => _columnSelectorVM;
        set { SetProperty(ref _columnSelectorVM, value); }
    }

    /// <summary>
    /// 컬럼 설정창 표시여부
    /// </summary>
    private bool _columnSelectorVisible = false;
    /// <summary>
    /// Flipped by SelectColumnCommand on each execution, so two clicks return it to its previous
    /// state.
    /// </summary>
    public bool ColumnSelectorVisible
    {
        get => _columnSelectorVisible;
        set { SetProperty(ref _columnSelectorVisible, value); }
    }

    /// <summary>
    /// 즐겨찾기그룹 Popup 표시여부
    /// </summary>
    private bool _showBookMarkGroupPopup =false;
    /// <summary>
    /// Set only through the SuyonggaInfoListToBookmarkAdd setter in this class: true when a
    /// non-empty add list is assigned, false when an empty or null one is. OnApplyInterestSuyongga
    /// uses it to pick the navigation branch.
    /// </summary>
    public bool ShowBookMarkGroupPopup
    {
        get => _showBookMarkGroupPopup;
        set { SetProperty(ref _showBookMarkGroupPopup, value); }
    }


    /// <summary>
    /// 즐겨찾기 삭제만 있는지 여부
    /// </summary>
    private bool _hasOnlyRemoveItems = false;
    /// <summary>
    /// True only when a non-empty remove list is assigned while ShowBookMarkGroupPopup is false,
    /// meaning there are removals but no additions; OnApplyInterestSuyongga then saves the removals
    /// directly.
    /// </summary>
    public bool HasOnlyRemoveItems
    {
        get => _hasOnlyRemoveItems;
        set { SetProperty(ref _hasOnlyRemoveItems, value); }
    }

    /// <summary>
    /// 즐겨찾기 추가할 수용가 목록
    /// </summary>
    private IEnumerable<SuyonggaTotalInfoDtoViewModel>? _suyonggaInfoListToBookmarkAdd;
    public IEnumerable<SuyonggaTotalInfoDtoViewModel>? SuyonggaInfoListToBookmarkAdd
    {
        get => _suyonggaInfoListToBookmarkAdd;
        // The popup state is updated only when SetProperty reports a change. BookMarkStatusChanged
        // assigns a new LINQ Where query each time, which is a new object, so every event counts
        // as a change even if the same rows match.
        set
        {
            if (SetProperty(ref _suyonggaInfoListToBookmarkAdd, value))
            {
                if (_suyonggaInfoListToBookmarkAdd.IsNullOrEmpty())
                {
                    ShowBookMarkGroupPopup = false;
                    return;
                }
                ShowBookMarkGroupPopup = true;
            }
        }
    }

    /// <summary>
    /// 즐겨찾기 삭제할 수용가 목록
    /// </summary>
    private IEnumerable<SuyonggaTotalInfoDtoViewModel>? _suyonggaInfoListToBookmarkRemove;
    public IEnumerable<SuyonggaTotalInfoDtoViewModel>? SuyonggaInfoListToBookmarkRemove
    {
        get => _suyonggaInfoListToBookmarkRemove;
        // Reads ShowBookMarkGroupPopup, so the add list must be assigned before this one, as
        // BookMarkStatusChanged does. Example: 2 adds and 1 remove gives popup true and
        // HasOnlyRemoveItems false; 0 adds and 1 remove gives popup false and HasOnlyRemoveItems
        // true.
        set
        {
            if (SetProperty(ref _suyonggaInfoListToBookmarkRemove, value))
            {
                if (_suyonggaInfoListToBookmarkRemove.IsNullOrEmpty())
                {
                    HasOnlyRemoveItems = false;
                    return;
                }
                HasOnlyRemoveItems = !ShowBookMarkGroupPopup;
            }
        }
    }

    /// <summary>
    /// 내보내기 가능 여부
    /// </summary>
    private bool _isExcelExportEnabled = true;
    public bool IsExcelExportEnabled
    {
        get => _isExcelExportEnabled;
        set
        {
            SetProperty(ref _isExcelExportEnabled, value);
        }
    }

    /// <summary>
    /// 메모보기 가능여부
    /// </summary>
    private bool _isShowMemoEnabled;
    public bool IsShowMemoEnabled
    {
        get => _isShowMemoEnabled;
        set
        {
            SetProperty(ref _isShowMemoEnabled, value);
        }
    }

    /// <summary>
    /// 메모등록 가능여부
    /// </summary>
    private bool _isRegisterMemoEnabled;
    public bool IsRegisterMemoEnabled
    {
        get => _isRegisterMemoEnabled;
        set
        {
            SetProperty(ref _isRegisterMemoEnabled, value);
        }
    }

    /// <summary>
    /// AS 등록가능여부
    /// </summary>
    private bool _isRegisterASEnabled;
    public bool IsRegisterASEnabled
    {
        get => _isRegisterASEnabled;
        set
        {
            SetProperty(ref _isRegisterASEnabled, value);
        }
    }

    /// <summary>
    /// 설치완료 관리 가능여부
    /// </summary>
    private bool _isInstallDoneManagementEnabled;
    public bool IsInstallDoneManagementEnabled
    {
        get => _isInstallDoneManagementEnabled;
        set
        {
            SetProperty(ref _isInstallDoneManagementEnabled, value);
        }
    }

    /// <summary>
    /// 설치변경 관리 가능여부
    /// </summary>
    private bool _isInstallChangeManagementEnabled;
    public bool IsInstallChangeManagementEnabled
    {
        get => _isInstallChangeManagementEnabled;
        set
        {
            SetProperty(ref _isInstallChangeManagementEnabled, value);
        }
    }

    /// <summary>
    /// 원격검침기 가용불능 폐기처리 가능여부
    /// </summary>
    private bool _isRemoteUnitDumpAsNotAvailableEnabled;
    public bool IsRemoteUnitDumpAsNotAvailableEnabled
    {
        get => _isRemoteUnitDumpAsNotAvailableEnabled;
        set
        {
            SetProperty(ref _isRemoteUnitDumpAsNotAvailableEnabled, value);
        }
    }

    /// <summary>
    /// 원격검침기 분실처리 가능여부
    /// </summary>
    private bool _isRemoteUnitDumpAsLostEnabled;
    public bool IsRemoteUnitDumpAsLostEnabled
    {
        get => _isRemoteUnitDumpAsLostEnabled;
        set
        {
            SetProperty(ref _isRemoteUnitDumpAsLostEnabled, value);
        }
    }

    /// <summary>
    /// 원격검침기 설치계량기 설치취소/회수처리 가능여부
    /// </summary>
    private bool _isRemoteUnitInstallCancelRetrieveEnabled;
    public bool IsRemoteUnitInstallCancelRetrieveEnabled
    {
        get => _isRemoteUnitInstallCancelRetrieveEnabled;
        set
        {
            SetProperty(ref _isRemoteUnitInstallCancelRetrieveEnabled, value);
        }
    }


    /// <summary>
    /// Order matters: MainVM and UserInfo are set first because the list's PageQueryDelegate and
    /// the permission checks at the end read them. Reading QueryCommand and ExcelExportCommand here
    /// creates those lazily built commands, so the query parameter view model gets the same
    /// instances the board uses.
    /// </summary>
    public ASGrantManageBoardViewModel(ViewModelBase? parentViewModel = null) : base(parentViewModel)
    {
        WhoAmI = "유지관리 종합정보 AS승인관리 게시판 VM";
        MainVM = ViewModelMain.Instance;
        UserInfo = MainVM.AppConfig.UserInfo;

        QueryParameterVM = new NoticeBoardByAsGrantManagementQueryParameterDtoViewModel(this)
        {
            QueryCommand = QueryCommand,
            ExcelExportCommand = ExcelExportCommand
        };
        QueryParameterVM.QueryFilterVM.MoreFilterHeight = 515d;
        // Resets the filter with group type NONE and false as the second argument before any query
        // runs, so the first page query at menu entry starts from that reset filter.
        QueryParameterVM.QueryFilterVM.ResetFilter(QueryFilterGroupType.NONE, false);

        IsRegisterMemoEnabled = true;
        IsShowMemoEnabled = true;
        IsRegisterASEnabled = true;
        IsExcelExportEnabled = false;

        // The list is created only when none is assigned yet. Everything below, including handler
        // registration and the initial selection, runs only in that case.
        if (SuyonggaTotalInfoListVM == null)
        {
            SuyonggaTotalInfoListVM = new ItemsControlViewModel<NoticeBoardByAsGrantManagementQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>(MainVM)
            {
                IsTitleVisible = false,
                GetItemDisplayNameDelegate = item => item.SuyonggaInfo.SuyonggaTitle,
                PageQueryDelegate = MainVM.DataQueryMaintenanceManagementNoticeBoardByASGrantManagement,
            };
            // Case-insensitive substring match of the search keyword against SuyonggaTitle, using
            // current-culture ToLower. A null object or a blank keyword passes. Example: keyword
            // "Ab" becomes "ab" and matches the title "xABy", which lowers to "xaby".
            SuyonggaTotalInfoListVM.Filter = obj =>
            {
                if (obj != null)
                {
                    var keyword = SuyonggaTotalInfoListVM.SearchKeyword;
                    if (string.IsNullOrWhiteSpace(keyword))
                    {
                        return true;
                    }
                    keyword = keyword.ToLower();
                    return obj.SuyonggaInfo.SuyonggaTitle.ToLower().Contains(keyword);
                }
                return true;
            };
            // InitiaizeVM must run before LoadAsync. LoadAsync is started without being awaited,
            // so the constructor returns before loading finishes.
            SuyonggaTotalInfoListVM.InitiaizeVM();
            _ = SuyonggaTotalInfoListVM.LoadAsync();
            // Gives the list the same ShowMemoCommand instance, so the grid can run it with its
            // own parameter (a single row or a collection), which OnShowMemo handles separately.
            SuyonggaTotalInfoListVM.ShowMemoCommand = ShowMemoCommand;

            // WeakEventManager keeps only weak references to the handlers, so the list does not
            // keep this view model alive. Handlers are found by event name through reflection, so
            // a name that does not exist throws. Dispose removes the same eight handlers under the
            // same names.
            System.Windows.WeakEventManager<ItemsControlViewModel<NoticeBoardByAsGrantManagementQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>, RunResultEventArgs>.AddHandler(SuyonggaTotalInfoListVM, "RunCompleted", RunCompleted);
            System.Windows.WeakEventManager<ItemsControlViewModel<NoticeBoardByAsGrantManagementQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>, EventArgs>.AddHandler(SuyonggaTotalInfoListVM, "ItemsLoaded", ItemsLoaded);
            System.Windows.WeakEventManager<ItemsControlViewModel<NoticeBoardByAsGrantManagementQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>, NotifyCollectionChangedEventArgs>.AddHandler(SuyonggaTotalInfoListVM, "ItemCollectionChanged", ItemCollectionChanged);
            System.Windows.WeakEventManager<ItemsControlViewModel<NoticeBoardByAsGrantManagementQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>, ItemsControlViewModel<NoticeBoardByAsGrantManagementQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>.ItemSelectionChangedEventArgs>.AddHandler(SuyonggaTotalInfoListVM, "ItemSelectionChanged", ItemSelectionChanged);
            System.Windows.WeakEventManager<ItemsControlViewModel<NoticeBoardByAsGrantManagementQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>, ItemsControlViewModel<NoticeBoardByAsGrantManagementQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>.ItemSelectionChangedEventArgs>.AddHandler(SuyonggaTotalInfoListVM, "ItemCheckedChanged", ItemCheckedChanged);
            System.Windows.WeakEventManager<ItemsControlViewModel<NoticeBoardByAsGrantManagementQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>, ItemsControlViewModel<NoticeBoardByAsGrantManagementQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>.CellSelectionChangedEventArgs>.AddHandler(SuyonggaTotalInfoListVM, "SelectedCellCollectionChanged", SelectedCellCollectionChanged);
            System.Windows.WeakEventManager<ItemsControlViewModel<NoticeBoardByAsGrantManagementQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>, ItemsControlViewModel<NoticeBoardByAsGrantManagementQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>.CellDoubleClickEventArgs>.AddHandler(SuyonggaTotalInfoListVM, "CellDoubleClick", CellDoubleClick);
            System.Windows.WeakEventManager<ItemsControlViewModel<NoticeBoardByAsGrantManagementQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>, BookMarkStatusChangedEventArgs>.AddHandler(SuyonggaTotalInfoListVM, "BookMarkStatusChanged", BookMarkStatusChanged);

            // Uses the SelectedSuyongga setter, which pushes the value to the main window sub
            // panel. The getter overrides it when the list holds a single row.
            SelectedSuyongga = SuyonggaTotalInfoListVM.SelectedItem?.Payload;
        }

        // Builds the column list from the AppConfig entries stored for the 유지관리종합정보_AS요청게시판
        // target. If building fails, the method returns an empty list view model instead of null.
        DataGridColumnFilterListVM = CreateDataGridColumnFilterListViewModel(DataGridColumnFilterTarget.유지관리종합정보_AS요청게시판);
        ColumnSelectorVM = new ColumnSelectorViewModel(this)
        {
            DataGridColumnFilterListVM = DataGridColumnFilterListVM
        };

        // Creates the per-menu settings dictionary on first use, so later code that reads
        // MainVM.SettingByMenuDict finds an empty dictionary rather than null.
        if (MainVM.SettingByMenuDict == null)
        {
            MainVM.SettingByMenuDict = new Dictionary<MenuType, SettingByMenu>();
        }

        // Approve and reject are enabled only for users without AsCompanyRole who have
        // AsHighCouncil or the 관리자 authority. Unlike the link flags in LoadAsync, this is decided
        // once at construction and is never set back to false here.
        if (!UserInfo.AsCompanyRole)
        {
            if (UserInfo.AsHighCouncil || UserInfo.AuthorityItemInfo.AuthorityType == AuthorityType.관리자)
            {
                IsGrantRejectFunctionEnabled = true;
            }
        }
    }

    /// <summary>
    /// Set in the constructor from ViewModelMain.Instance; the list delegate, the save calls and
    /// the reload messages all go through it.
    /// </summary>
    public ViewModelMain MainVM { get; init; }

    /// <summary>
    /// Taken from MainVM.AppConfig.UserInfo at construction. It supplies the role checks and the
    /// user ID, seq ID and info stamped on rejected AS items.
    /// </summary>
    public UserItemInfo UserInfo { get; set; }

    /// <summary>
    /// 공지사항 게시판 목록
    /// </summary>
    private ItemsControlViewModel<NoticeBoardByAsGrantManagementQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>? _suyonggaTotalInfoListVM;
    /// <summary>
    /// The paged customer list behind the grid. Items is the loaded page, RawItems the payloads,
    /// CheckedRawItems the checked rows, and TotalItemsCount gives the page count for the full
    /// export.
    /// </summary>
    public ItemsControlViewModel<NoticeBoardByAsGrantManagementQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>? SuyonggaTotalInfoListVM
    {
        get => _suyonggaTotalInfoListVM;
        set { SetProperty(ref _suyonggaTotalInfoListVM, value); }
    }

    /// <summary>
    /// 선택한 수용가
    /// </summary>
    private SuyonggaTotalInfoDtoViewModel? _selectedSuyongga;
    /// <summary>
    /// The getter overrides the stored selection whenever the loaded list holds exactly one row.
    /// That single row is then always the selected customer, whatever the user clicked last.
    /// </summary>
    public SuyonggaTotalInfoDtoViewModel? SelectedSuyongga
    {
        get
        {
            if (HasSingleSuyongga)
            {
                // Writes straight to the backing field and skips the setter, so this override
                // raises no change notification and does not update the sub panel.
                _selectedSuyongga = SuyonggaTotalInfoListVM.RawItems.First();
            }
            return _selectedSuyongga;
        }
        set
        {
            if (SetProperty(ref _selectedSuyongga, value))
            {
                // Only a real change is pushed to MainWindowSubPanelVM, so selecting the same
                // customer twice does not refresh the side panel.
                MainVM.MainWindowSubPanelVM.SuyonggaTotalInfo = _selectedSuyongga;
            }
        }
    }

    /// <summary>
    /// 조회된 수용가가 1건인지 여부
    /// </summary>
    private bool _hasSingleSuyongga;
    /// <summary>
    /// Counts Items, the loaded rows, not the keyword-filtered view. A search keyword that leaves
    /// one visible row out of several therefore does not count as single.
    /// </summary>
    public bool HasSingleSuyongga
    {
        get
        {
            // Reads SuyonggaTotalInfoListVM.Items directly, so the list view model must already
            // exist when this is read.
            _hasSingleSuyongga = SuyonggaTotalInfoListVM.Items.Count == 1;
            return _hasSingleSuyongga;
        }
    }

    /// <summary>
    /// 조회된 수용가가 없는지 여부
    /// </summary>
    public bool HasNoSuyongga => SuyonggaTotalInfoListVM.Items.Count <= 0;


    /// <summary>
    /// 마지막 페이지 쿼리 매개변수
    /// </summary>
    private PaginationQueryItemViewModel<NoticeBoardByAsGrantManagementQueryParameterDtoViewModel>? _lastPageQueryParam;
    /// <summary>
    /// Set by QueryAsync before the page command runs, then replaced in ItemsLoaded by the
    /// parameter the list actually used, so it follows paging done inside the grid.
    /// </summary>
    public PaginationQueryItemViewModel<NoticeBoardByAsGrantManagementQueryParameterDtoViewModel>? LastPageQueryParam
    {
        get { return _lastPageQueryParam; }
        set
        {
            SetProperty(ref _lastPageQueryParam, value);
        }
    }

    private List<Dictionary<string, string>> _dics = new List<Dictionary<string, string>>();
    /// <summary>
    /// One dictionary per exported row, filled from ExcelConvertManager. OnExcelExport replaces it
    /// with a new list at the start of each export, so rows from an earlier export are not carried
    /// over.
    /// </summary>
    public List<Dictionary<string, string>> dics
    {
        get { return _dics; }
        set
        {
            SetProperty(ref _dics, value);
        }
    }

    /// <summary>
    /// AS 거절 기능 가능여부
    /// </summary>
    private bool _isGrantRejectFunctionEnabled;
    /// <summary>
    /// Set to true in the constructor for users who meet the role check there; nothing in this
    /// class sets it back to false.
    /// </summary>
    public bool IsGrantRejectFunctionEnabled
    {
        get => _isGrantRejectFunctionEnabled;
        set
        {
            SetProperty(ref _isGrantRejectFunctionEnabled, value);
        }
    }


    /// <summary>
    /// AS승인자동설정 탭 표시여부
    /// </summary>
    private bool _aSGrantAutoSetLinkEnabled = false;
    /// <summary>
    /// Recomputed on every LoadAsync together with the other three link flags: true only for users
    /// without AsCompanyRole who have AsHighCouncil or 관리자 authority.
    /// </summary>
    public bool ASGrantAutoSetLinkEnabled
    {
        get => _aSGrantAutoSetLinkEnabled;
        set
        {
            SetProperty(ref _aSGrantAutoSetLinkEnabled, value);
        }
    }

    /// <summary>
    /// 통신이상AS접수자동설정 탭 표시여부
    /// </summary>
    private bool _commAnomalyASRegisterAutoSetLinkEnabled = false;
    public bool CommAnomalyASRegisterAutoSetLinkEnabled
    {
        get => _commAnomalyASRegisterAutoSetLinkEnabled;
        set
        {
            SetProperty(ref _commAnomalyASRegisterAutoSetLinkEnabled, value);
        }
    }

    /// <summary>
    /// 단말기 AS업체 설정현황 탭 표시여부
    /// </summary>
    private bool _isASCompanyStatusLinkEnabled = false;
    public bool IsASCompanyStatusLinkEnabled
    {
        get => _isASCompanyStatusLinkEnabled;
        set
        {
            SetProperty(ref _isASCompanyStatusLinkEnabled, value);
        }
    }

    /// <summary>
    /// 계량기 AS업체 설정현황 탭 표시여부
    /// </summary>
    private bool _isASCompanyStatusByMeterUnitLinkEnabled = false;
    public bool IsASCompanyStatusByMeterUnitLinkEnabled
    {
        get => _isASCompanyStatusByMeterUnitLinkEnabled;
        set
        {
            SetProperty(ref _isASCompanyStatusByMeterUnitLinkEnabled, value);
        }
    }

    private RelayCommand<object?> _selectColumnCommand;
    /// <summary>
    /// Commands are created on the first read of the property and cached in the field, so every
    /// binding shares one RelayCommand. Its CanExecute is re-queried only when
    /// NotifyCanExecuteChanged is called on the field.
    /// </summary>
    public System.Windows.Input.ICommand SelectColumnCommand => _selectColumnCommand ?? (_selectColumnCommand = new RelayCommand<object?>(OnSelectColumn, CanSelectColumn));
    private bool CanSelectColumn(object? obj) => true;
    /// <summary>
    /// Each Execute handler checks its Can method again because Execute can be called without a
    /// prior CanExecute check. Here the check always passes and the handler only toggles the
    /// selector's visibility.
    /// </summary>
    private void OnSelectColumn(object? obj)
    {
        try
        {
            if (!CanSelectColumn(obj))
            {
                return;
            }
            LogUtil.AddLog($"{Res.common_SelectColumn}: obj={obj}");
            LogUtil.AddLog($"ColumnSelectorVisible={ColumnSelectorVisible}");

            ColumnSelectorVisible = !ColumnSelectorVisible;

            var v = ColumnSelectorVM.DataGridColumnFilterListVM;
        }
        catch (Exception ex)
        {
            LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);
        }
    }


    private RelayCommand<object?> _applyInterestSuyonggaCommand;
    public System.Windows.Input.ICommand ApplyInterestSuyonggaCommand => _applyInterestSuyonggaCommand ?? (_applyInterestSuyonggaCommand = new RelayCommand<object?>(OnApplyInterestSuyongga, CanApplyInterestSuyongga));
    /// <summary>
    /// Enabled only while IsDirty is set. BookMarkStatusChanged sets IsDirty from the pending
    /// bookmark states and LoadAsync clears it; both then call NotifyCanExecuteChanged so the
    /// button state follows.
    /// </summary>
    private bool CanApplyInterestSuyongga(object? obj)
    {
        if (IsDirty)
        {
            return true;
        }
        return false;
    }
    /// <summary>
    /// async void, so its try/catch is the only thing that stops an exception from escaping to the
    /// dispatcher. A removal-only change is saved here directly; any pending addition instead opens
    /// the 관심그룹 menu with all pending items.
    /// </summary>
    private async void OnApplyInterestSuyongga(object? obj)
    {
        try
        {
            if (!CanApplyInterestSuyongga(obj))
            {
                return;
            }
            LogUtil.AddLog($"{Res.common_ApplyFavoriteSuyongga}: obj={obj}");

            string? errorLog = null;

            // 즐겨찾기 삭제만 있는 경우
            if (HasOnlyRemoveItems)
            {
                // Counts by enumerating the stored Where query, so the count reflects the rows'
                // BookMarkStat values at this moment.
                LogUtil.AddLog($"BookMark Remove Process...: Target Items = {SuyonggaInfoListToBookmarkRemove.Count()}", logType: LogType.INFO);

                await RunActionInProgressAsync(async progress =>
                {
                    LogUtil.AddLog($"RunActionInProgressAsync:  (ThreadId: {Thread.CurrentThread.ManagedThreadId} / IsBackground: {Thread.CurrentThread.IsBackground})", logType: LogType.INFO);
                    progress?.Report(Res.common_Delete + ": " + Res.common_Begin);

                    // Sends only the removal list. The result is split into success and fail
                    // lists, which are logged; a non-empty fail list is alerted.
                    var result = await MainVM.FundamentalDataSaveInterestGroupItem(SuyonggaInfoListToBookmarkRemove, SetType.DELETE, true, true, false);

                    var qResult = result.QueryResult;
                    if (qResult.IsSuccess)
                    {
                        var successList = result.ResultData!.SuccessList;
                        var failList = result.ResultData!.FailList;
                        LogUtil.AddLog($"successList={successList.Count()} / failList={failList.Count()}");
                        if (failList.Any())
                        {
                            // The progress action may not run on the UI thread, so the alert is
                            // queued with BeginInvoke rather than shown directly. A partial
                            // failure still sends the reload message below.
                            BeginInvoke(() => DialogManager.Alert(Overlay, $"일부 수용가 처리 실패\r\n- 성공: {successList.Count()} / 실패: {failList.Count()}"));
                        }

                        // Carries the current and last accessed menu IDs (a null menu becomes
                        // NONE, and Distinct drops a repeat) together with this board's menu type.
                        // This view model's own handler in InitMessaging reloads when the
                        // message's TargetList contains 유지관리종합정보_AS요청게시판.
                        DataReloadRequestMessageWithTarget<MenuType> message = new(
                            new List<MenuType>() { MainVM.CurrentTotalMenuItem?.MenuID ?? MenuType.NONE, MainVM.LastAccessMenuItem?.MenuID ?? MenuType.NONE }.Distinct().ToList(),
                            MenuType.유지관리종합정보_AS요청게시판
                        );
                        MessagingService.SendMessage(message);
                    }
                    else
                    {
                        // On failure, the error log, result code, display error code and reason
                        // are joined with CRLF. The alert is queued, and no reload message is
                        // sent.
                        errorLog = $"{result.ErrorLog}\r\n- {qResult.ResultCode}({Res.common_ErrorCode}: {qResult.ResultErrorCodeDisplay})\r\n- {qResult.Reason}";
                        LogUtil.AddLog(errorLog, logType: LogType.ERROR);
                        BeginInvoke(() =>
                        {
                            DialogManager.Alert(Overlay, errorLog);
                        });
                    }

                    progress?.Report(Res.common_Delete + ": " + Res.common_End);
                }, Res.common_BookmarkSuyongga);

                // Returning here keeps a removal-only change from also reaching the navigation
                // branch below.
                return;
            }

            // 즐겨찾기 저장
            if (ShowBookMarkGroupPopup)
            {
                // Union merges the pending additions and removals and drops items that appear in
                // both. An empty result throws, and the catch below only logs it.
                var removeItems = SuyonggaInfoListToBookmarkAdd.Union(SuyonggaInfoListToBookmarkRemove);
                if (removeItems.Count() <= 0)
                {
                    throw new System.Reflection.TargetParameterCountException("bookmarkTargetItems count is 0");
                }
                LogUtil.AddLog($"BookMark Add/Remove Process...: Target Items = {removeItems.Count()}", logType: LogType.INFO);

                // 즐겨찾기화면으로 이동
                _ = MainVM.RequestMenu(
                    MenuType.관심그룹,
                    null,
                    false,
                    null,
                    MenuType.관심그룹,
                    removeItems);
            }
        }
        catch (Exception ex)
        {
            LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);
        }
    }


    private RelayCommand<object?> _showMemoCommand;
    public System.Windows.Input.ICommand ShowMemoCommand => _showMemoCommand ?? (_showMemoCommand = new RelayCommand<object?>(OnShowMemo, CanShowMemo));
    /// <summary>
    /// Accepts either a non-empty collection or a single row. Any other parameter, including null,
    /// disables the command.
    /// </summary>
    private bool CanShowMemo(object? obj)
    {
        // 매개변수가 없거나, IQuarelixItemsControlViewModel이면 CommandParameter가 전달 안된 것으로 간주하고 SelectedItems 조회
        var suyonggaList = obj as IEnumerable<SuyonggaTotalInfoDtoViewModel>;
        if (suyonggaList != null && !suyonggaList.IsNullOrEmpty())
        {
            return true;
        }
        else if (obj is SuyonggaTotalInfoDtoViewModel suyongga && suyongga != null)
        {
            return true;
        }
        return false;
    }
    /// <summary>
    /// For a collection parameter, the contents are not used: the list's checked rows decide, and
    /// exactly one must be checked. A single-row parameter is used directly. In both paths the memo
    /// detail opens only when IsValidSuyonggaMemo is true; otherwise a toast is shown.
    /// </summary>
    private async void OnShowMemo(object? obj)
    {
        try
        {
            if (!CanShowMemo(obj))
            {
                return;
            }
            LogUtil.AddLog($"{Res.common_MemoShow}: obj={obj}");

            // 매개변수가 없거나, IQuarelixItemsControlViewModel이면 CommandParameter가 전달 안된 것으로 간주하고 SelectedItems 조회
            var itemsObj = obj as IEnumerable<SuyonggaTotalInfoDtoViewModel>;
            if (itemsObj != null && !itemsObj.IsNullOrEmpty())
            {
                // Example: three rows checked gives the single-item toast, and no rows checked
                // gives the no-selection toast, even if the grid passed a non-empty collection.
                if (SuyonggaTotalInfoListVM.CheckedRawItems.IsNullOrEmpty())
                {
                    MainVM.ToastAsync(Res.common_NoSelectedItems);
                    return;
                }
                else if (SuyonggaTotalInfoListVM.CheckedRawItems.Count() > 1)
                {
                    MainVM.ToastAsync(Res.common_SelectSingleItemOnly);
                    return;
                }

                var selectedSuyongga = SuyonggaTotalInfoListVM.CheckedRawItems.FirstOrDefault();
                if(selectedSuyongga.SuyonggaInfo.SuyonggaMemo.IsValidSuyonggaMemo)
                {
                    await Overlay.RequestMenu(
                        MenuType.수용가메모게시판_상세보기,
                        loadParam: selectedSuyongga
                    );
                }
                else
                {
                    MainVM.ToastAsync("등록된 메모가 없습니다!");
                }

            }
            else if (obj is SuyonggaTotalInfoDtoViewModel selectedSuyongga && selectedSuyongga != null)
            {
                if (selectedSuyongga.SuyonggaInfo.SuyonggaMemo.IsValidSuyonggaMemo)
                {
                    await Overlay.RequestMenu(
                    MenuType.수용가메모게시판_상세보기,
                        loadParam: selectedSuyongga
                    );
                }
                else
                {
                    MainVM.ToastAsync("등록된 메모가 없습니다!");
                }

            }
            else
            {
                MainVM.ToastAsync(Res.common_NoSelectedItems);
                return;
            }
        }
        catch (Exception ex)
        {
            LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);
        }
    }

    private RelayCommand<object?> _excelExportCommand;
    public System.Windows.Input.ICommand ExcelExportCommand => _excelExportCommand ?? (_excelExportCommand = new RelayCommand<object?>(OnExcelExport, CanExcelExport));
    /// <summary>
    /// Always enabled; an empty board is handled inside OnExcelExport with a toast.
    /// </summary>
    private bool CanExcelExport(object? obj)
    {
        return true;
    }
    /// <summary>
    /// Exports either the loaded page or every page fetched again from the server. Cancelling the
    /// save dialog or choosing the third button leaves the file system untouched.
    /// </summary>
    private async void OnExcelExport(object? obj)
    {
        try
        {
            if (!CanExcelExport(obj))
            {
                return;
            }
            if (SuyonggaTotalInfoListVM.Items.Count == 0)
            {
                MainVM.ToastAsync("조회된 이력정보가 없습니다.");
                return;
            }
            LogUtil.AddLog($"{Res.common_Excel} 내보내기: obj={obj}");
            // Replaced before the mode is chosen, so even a cancelled export leaves dics empty.
            dics = new List<Dictionary<string, string>>();

            // The three buttons map to OK, Apply and the remaining result: current, all, cancel.
            // Cancel falls through both branches and does nothing.
            var result = DialogManager.ConfirmAlt(Overlay, NorveVio.Localization.Res.app_ExcelExportTypeQuestion, null, isDefault: false, altButtonTextList: new List<string>() { "현재", "전체", "취소" });

            if (result.Value == DialogReturnType.OK) //현재
            {
                // "Current" exports only the rows already loaded in Items, meaning the page on
                // screen, not the whole result.
                var filepath = UtilExcel.OpenExcelSaveDialog("유지관리종합정보_AS승인게시판_현재");
                if (string.IsNullOrEmpty(filepath))
                {
                    return;
                }

                await MainVM.RunActionInProgressAsync(async progress =>
                {
                    LogUtil.AddLog($"RunActionInProgressAsync:  (ThreadId: {Thread.CurrentThread.ManagedThreadId} / IsBackground: {Thread.CurrentThread.IsBackground})", logType: LogType.INFO);
                    progress?.Report(Res.common_Excel + ": " + Res.common_Begin);

                    // 데이터 가공 
                    await Task.Run(() =>
                    {
                        // Rows are built on a thread-pool thread from the loaded Items; each row
                        // gets the checked columns first, in checked-list order, followed by the
                        // entries FixColumnAdd adds for this board's menu type.
                        foreach (var row in SuyonggaTotalInfoListVM.Items.Select(c => c.Payload))
                        {
                            Dictionary<string, string> dic_dataitem = new Dictionary<string, string>();

                            // Without a column selector, a row holds only the entries added by
                            // FixColumnAdd.
                            if (ColumnSelectorVM != null)
                            {
                                // 공통 export DataGrid 표출 순서대로
                                dic_dataitem.AddRange(ColumnSelectorVM.DataGridColumnFilterListVM.CheckedItems.Select(i => ExcelConvertManager.CheckColumnByDic(i.Payload, row).FirstOrDefault()));
                            }
                            ExcelConvertManager.FixColumnAdd(MenuType.유지관리종합정보_AS요청게시판, dic_dataitem, row);
                            dics.Add(dic_dataitem);
                        }
                    });

                    // Rows are sorted in descending string order by the value of each row's second
                    // entry in enumeration order, so every row must have at least two entries.
                    // Example: values "b", "c", "a" come out as c, b, a.
                    DataTable dt1 = UtilExcel.ConvertToDataTable(dics.OrderByDescending(c => c.ToList()[1].Value).ToList());
                    var subDic = new Dictionary<string, string>();
                    // The sub header holds the query period as the start and end dates of the
                    // current filter, each formatted yyyy-MM-dd and joined by "-".
                    subDic.Add("조회기간", $"{QueryParameterVM.QueryFilterVM.CurrentQueryFilterItem.StartDate.ToString("yyyy-MM-dd")}-{QueryParameterVM.QueryFilterVM.CurrentQueryFilterItem.EndDate.ToString("yyyy-MM-dd")}");
                    UtilExcel.PagingExcelExport(filepath, "유지관리종합정보_AS승인게시판", subDic, dt1);

                    progress?.Report(Res.common_Excel + ": " + Res.common_End);
                });
            }
            else if (result.Value == DialogReturnType.APPLY) //전체
            {
                //file path 선택
                var filepath = UtilExcel.OpenExcelSaveDialog("유지관리종합정보_AS승인게시판_전체");
                if (string.IsNullOrEmpty(filepath))
                {
                    return;
                }

                await MainVM.RunActionInProgressAsync(async progress =>
                {
                    LogUtil.AddLog($"RunActionInProgressAsync:  (ThreadId: {Thread.CurrentThread.ManagedThreadId} / IsBackground: {Thread.CurrentThread.IsBackground})", logType: LogType.INFO);
                    progress?.Report(Res.common_Begin ?? "");

                    // 파일에 500 건어치 씩 한 페이지 기반으로 DataTable을 만들어서 추가 출력
                    var totalpage = (int)Math.Ceiling(SuyonggaTotalInfoListVM.TotalItemsCount / 500d);

                    // The page count is TotalItemsCount / 500 rounded up. Example: 1,201 rows
                    // gives 2.402, rounded to 3 pages of 500, 500 and 201. With 0 rows the range
                    // is empty, no page is queried and only the headers are written.
                    foreach (int i in Enumerable.Range(1, totalpage))
                    {
                        // Queries page i with 500 rows per page from the current QueryParameterVM,
                        // with AsAsync set to true.
                        PaginationQueryItemViewModel<NoticeBoardByAsGrantManagementQueryParameterDtoViewModel> paginationQueryParam = new(PageMoveType.DesignatedPage, 0, i, 500, QueryParameterVM)
                        {
                            AsAsync = true,
                        };
                        progress?.Report($"엑셀 출력자료 조회중 {i}/{totalpage}");
                        // Calls MainVM directly instead of the list's page command, so the grid
                        // stays on the page it was showing.
                        var result = await MainVM.DataQueryMaintenanceManagementNoticeBoardByASGrantManagement(paginationQueryParam);
                        // A failed page stops the export with an alert, and no file is written.
                        if (result.QueryResult.IsSuccess)
                        {
                            var items = result.ResultData!.Items;
                            LogUtil.AddLog("End Excel Export 서버조회종료 / 가공시작: " + DateTime.Now.ToString("HH:mm:ss") + ")", logType: LogType.ERROR);
                            if (!items.IsNullOrEmpty())
                            {
                                await Task.Run(() =>
                                {
                                    foreach (var row in items)
                                    {
                                        Dictionary<string, string> dic_dataitem = new Dictionary<string, string>();
                                        if (ColumnSelectorVM != null)
                                        {
                                            // 공통 export DataGrid 표출 순서대로
                                            dic_dataitem.AddRange(ColumnSelectorVM.DataGridColumnFilterListVM.CheckedItems.Select(i => ExcelConvertManager.CheckColumnByDic(i.Payload, row).FirstOrDefault()));
                                        }
                                        ExcelConvertManager.FixColumnAdd(MenuType.유지관리종합정보_AS요청게시판, dic_dataitem, row);
                                        dics.Add(dic_dataitem);
                                    }
                                });
                            }
                        }
                        else
                        {
                            var errLog = $"{result.ErrorLog}\r\n- {result.QueryResult.ResultCode}({Res.common_ErrorCode}: {result.QueryResult.ResultErrorCodeDisplay})\r\n- {result.QueryResult.Reason}";
                            LogUtil.AddLog(errLog, logType: LogType.ERROR);
                            BeginInvoke(() => DialogManager.Alert(Overlay, $"엑셀 출력자료 조회 실패 {i}/{totalpage}\r\n{errLog}"));
                            // The return exits only the progress action. Rows already added to
                            // dics stay there until the next export replaces the list.
                            return;
                        }
                        //UI 반영을 위한 딜레이
                        await Task.Delay(100);
                    }
                    // The short delay gives the progress text a chance to show before the heavier
                    // conversion starts.
                    progress?.Report($"엑셀파일로 저장중...");
                    await Task.Delay(10);
                    // Unlike the current-page export, these rows are not re-sorted and keep the
                    // server's page order.
                    DataTable dt1 = await UtilExcel.ConvertToDataTableAsync(dics);

                    var subDic = new Dictionary<string, string>();
                    subDic.Add("조회기간", $"{QueryParameterVM.QueryFilterVM.CurrentQueryFilterItem.StartDate.ToString("yyyy-MM-dd")}-{QueryParameterVM.QueryFilterVM.CurrentQueryFilterItem.EndDate.ToString("yyyy-MM-dd")}");
                    // Written with sheetRow set to 10000 and the same query-period sub header as
                    // the current-page export.
                    await UtilExcel.AllRowExcelExport(dt1, filepath, "유지관리종합정보_AS승인게시판", subDic, sheetRow: 10000);
                });
            }
        }
        catch (Exception ex)
        {
            LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);
        }
    }


    private RelayCommand<object?> _queryCommand;
    public System.Windows.Input.ICommand QueryCommand => _queryCommand ?? (_queryCommand = new RelayCommand<object?>(OnQuery, CanQuery));
    private bool CanQuery(object? obj) => true;
    /// <summary>
    /// Always queries with the board's own QueryParameterVM, ignoring the command parameter apart
    /// from logging it.
    /// </summary>
    private async void OnQuery(object? obj)
    {
        try
        {
            if (!CanQuery(obj))
            {
                return;
            }
            LogUtil.AddLog($"조회: obj={obj}");

            await QueryAsync(QueryParameterVM);
        }
        catch (Exception ex)
        {
            LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);
        }
    }

    private RelayCommand<object?> _meterHistoryByDayPerSuyonggaCommand;
    public System.Windows.Input.ICommand MeterHistoryByDayPerSuyonggaCommand => _meterHistoryByDayPerSuyonggaCommand ?? (_meterHistoryByDayPerSuyonggaCommand = new RelayCommand<object?>(OnMeterHistoryByDayPerSuyongga, CanMeterHistoryByDayPerSuyongga));
    /// <summary>
    /// Requires a non-empty collection parameter to be enabled, but the handler then uses the
    /// list's checked rows, not the parameter.
    /// </summary>
    private bool CanMeterHistoryByDayPerSuyongga(object? obj)
    {
        var item = obj as IEnumerable<SuyonggaTotalInfoDtoViewModel>;
        if (item != null && !item.IsNullOrEmpty())
        {
            return true;
        }
        return false;
    }
    private async void OnMeterHistoryByDayPerSuyongga(object? obj)
    {
        try
        {
            if (!CanMeterHistoryByDayPerSuyongga(obj))
            {
                return;
            }
            LogUtil.AddLog($"일단위 수용가 검침이력: obj={obj}");
            // Exactly one row must be checked: none gives the no-selection toast and two or more
            // give the single-item toast.
            if (SuyonggaTotalInfoListVM.CheckedRawItems.IsNullOrEmpty())
            {
                MainVM.ToastAsync(Res.common_NoSelectedItems);
                return;
            }
            else if (SuyonggaTotalInfoListVM.CheckedRawItems.Count() > 1)
            {
                MainVM.ToastAsync(Res.common_SelectSingleItemOnly);
                return;
            }

            var item = SuyonggaTotalInfoListVM.CheckedRawItems.FirstOrDefault();

            // Passes the whole loaded list together with the chosen row, so the target menu can
            // move between customers without querying again.
            OverallBySuyonggaQueryParameterDtoViewModel p = new OverallBySuyonggaQueryParameterDtoViewModel()
            {
                SuyonggaTotalInfoList = SuyonggaTotalInfoListVM.RawItems,
                SelectedSuyonggaInfo = item
            };
            // Only the start and end dates are copied from the board's current filter into the new
            // filter item; the constructor arguments of that item are fixed values.
            var qp = QueryParameterVM.QueryFilterVM.CurrentQueryFilterItem;
            p.QueryFilterVM.ExtraInfoDeliveryQueryFilterItem = new QueryFilterBaseDtoViewModel(2020, 2035, 1, 12, true)
            {
                StartDate = qp.StartDate,
                EndDate = qp.EndDate,
            };

            await Overlay.RequestMenu(
                MenuType.수용가별종합정보,
                loadParam: p
            );
        }
        catch (Exception ex)
        {
            LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);
        }
    }


    private RelayCommand<object?> _suyonggaRegisterManagementLinkCommand;
    public System.Windows.Input.ICommand SuyonggaRegisterManagementLinkCommand => _suyonggaRegisterManagementLinkCommand ?? (_suyonggaRegisterManagementLinkCommand = new RelayCommand<object?>(OnSuyonggaRegisterManagementLink, CanSuyonggaRegisterManagementLink));
    /// <summary>
    /// Enabled for any non-empty collection; the AS-unprocessable check happens only after the user
    /// runs the command.
    /// </summary>
    private bool CanSuyonggaRegisterManagementLink(object? obj)
    {
        var item = obj as IEnumerable<SuyonggaTotalInfoDtoViewModel>;
        if (item != null && !item.IsNullOrEmpty())
        {
            return true;
        }
        return false;
    }
    /// <summary>
    /// Keeps only rows with SuyonggaInfo whose TargetAlarmStatus is AS_UNPROCESSABLE, removes
    /// duplicate customer numbers, asks for confirmation with both counts, and opens project
    /// registration in re-register mode.
    /// </summary>
    private async void OnSuyonggaRegisterManagementLink(object? obj)
    {
        try
        {
            if (!CanSuyonggaRegisterManagementLink(obj))
            {
                return;
            }
            LogUtil.AddLog($"사업 재등록 - 수용가등록관리 링크: obj={obj}");

            var suyonggaTotalInfoList = obj as IEnumerable<SuyonggaTotalInfoDtoViewModel>;
            if (suyonggaTotalInfoList != null)
            {
                if (suyonggaTotalInfoList.IsNullOrEmpty())
                {
                    MainVM.ToastAsync(Res.common_NoSelectedItems);
                    return;
                }
                var suyonggaResult = suyonggaTotalInfoList.Where(i => i.SuyonggaInfo != null && i.TargetAlarmStatus == TargetAlarmStatus.AS_UNPROCESSABLE);
                if (suyonggaResult.IsNullOrEmpty())
                {
                    MainVM.ToastAsync($"AS 처리 불가 수용가가 없습니다!");
                    return;
                }
                // DistinctBy keeps the first row for each SuyonggaNumber. Example: 5 selected
                // rows, 3 unprocessable, 2 of which share a number, gives beforeCount 5 and
                // afterCount 2.
                suyonggaResult = suyonggaResult.DistinctBy(i => i.SuyonggaInfo.SuyonggaNumber);

                int beforeCount = suyonggaTotalInfoList.Count();
                // suyonggaResult is a deferred LINQ query, so each Count and each later
                // enumeration by the target menu filters the passed collection again.
                int afterCount = suyonggaResult.Count();

                var btn1 = DialogManager.Confirm(Overlay, $"선택 수용가 {beforeCount:N0}전 중, \r\nAS 처리 불가 수용가 {afterCount:N0}전(중복 제거) 대상\r\n사업 재등록 진행 {Res.common_ProceedAsk}");
                // Only YES continues; any other result, including a closed dialog, stops without
                // navigating.
                if (btn1 != DialogReturnType.YES)
                {
                    return;
                }

                // 재등록 수용가 목록 메뉴로 이동
                var param = new SuyonggaRegisterManagementByProjectQueryParameterDtoViewModel(this)
                {
                    BySuyongga = true,
                    IsProjectReRegister = true,
                    IsSmartMeterUnitTypeOnlyBySuyongga = true,
                    IsExcludeDisposedFaucetBySuyongga = true
                };
                // Picks the first target project, or null when the list is empty.
                param.QueryFilterBySuyonggaVM.SelectedTargetProject = param.QueryFilterBySuyonggaVM.TargetProjectList.FirstOrDefault();
                param.SuyonggaTotalInfoList = suyonggaResult;

                await Overlay.RequestMenu(
                    MenuType.사업별수용가등록관리_신규등록,
                    loadParam: param
                );
            }
            else
            {
                MainVM.ToastAsync(Res.common_NoSelectedItems);
            }


        }
        catch (Exception ex)
        {
            LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);
        }
    }


    private RelayCommand<object?> _asResultRegisterCommand;
    public System.Windows.Input.ICommand AsResultRegisterCommand => _asResultRegisterCommand ?? (_asResultRegisterCommand = new RelayCommand<object?>(OnAsResultRegister, CanAsResultRegister));
    private bool CanAsResultRegister(object? obj)
    {
        var item = obj as IEnumerable<SuyonggaTotalInfoDtoViewModel>;
        if (item != null && !item.IsNullOrEmpty())
        {
            return true;
        }
        return false;
    }
    /// <summary>
    /// Requires exactly one row. A finished AS (AfterServiceItem.IsDone) opens the detail view. An
    /// unfinished one opens the result registration menu with the row list and EditModeType.NEW as
    /// a tuple, or the link guidance menu when IsDebugMode is set.
    /// </summary>
    private async void OnAsResultRegister(object? obj)
    {
        try
        {
            if (!CanAsResultRegister(obj))
            {
                return;
            }
            LogUtil.AddLog($"AS결과등록: obj={obj}");


            var item = obj as IEnumerable<SuyonggaTotalInfoDtoViewModel>;
            if (item != null)
            {
                if (item.IsNullOrEmpty())
                {
                    MainVM.ToastAsync(Res.common_NoSelectedItems);
                    return;
                }
                else if (item.Count() > 1)
                {
                    MainVM.ToastAsync(Res.common_SelectSingleItemOnly);
                    return;
                }
                var firstTarget = item.FirstOrDefault();
                // The null-conditional only covers a null row; comparing with true also treats a
                // null IsDone as not finished.
                if (firstTarget?.AfterServiceItem.IsDone == true)
                {
                    AfterServiceItemDetailViewQueryParameterDtoViewModel p = new AfterServiceItemDetailViewQueryParameterDtoViewModel()
                    {
                        TargetSuyonggaInfoList = item
                    };

                    await Overlay.RequestMenu(
                        MenuType.AS요청게시판_상세,
                        loadParam: p
                    );
                }
                else
                {
                    if (IsDebugMode)
                    {
                        await Overlay.RequestMenu(
                            MenuType.AS결과_처리등록_연결안내,
                            loadParam: item
                        );

                    }
                    else
                    {

                        await Overlay.RequestMenu(
                            MenuType.AS요청게시판_결과등록,
                            loadParam: (item, EditModeType.NEW)
                        );
                    }
                }

            }
            else
            {
                MainVM.ToastAsync(Res.common_NoSelectedItems);
            }

        }
        catch (Exception ex)
        {
            LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);
        }
    }


    private RelayCommand<object?> _asDetailCommand;
    public System.Windows.Input.ICommand AsDetailCommand => _asDetailCommand ?? (_asDetailCommand = new RelayCommand<object?>(OnAsDetail, CanAsDetail));
    private bool CanAsDetail(object? obj)
    {
        var item = obj as IEnumerable<SuyonggaTotalInfoDtoViewModel>;
        if (item != null && !item.IsNullOrEmpty())
        {
            return true;
        }
        return false;
    }
    /// <summary>
    /// Requires exactly one row and opens the AS detail with that single-element list as the target
    /// list.
    /// </summary>
    private async void OnAsDetail(object? obj)
    {
        try
        {
            if (!CanAsDetail(obj))
            {
                return;
            }
            LogUtil.AddLog($"AS상세: obj={obj}");

            var item = obj as IEnumerable<SuyonggaTotalInfoDtoViewModel>;
            if (item != null)
            {
                if (item.IsNullOrEmpty())
                {
                    MainVM.ToastAsync(Res.common_NoSelectedItems);
                    return;
                }
                else if (item.Count() > 1)
                {
                    MainVM.ToastAsync(Res.common_SelectSingleItemOnly);
                    return;
                }

                AfterServiceItemDetailViewQueryParameterDtoViewModel p = new AfterServiceItemDetailViewQueryParameterDtoViewModel()
                {
                    TargetSuyonggaInfoList = item
                };

                await Overlay.RequestMenu(
                    MenuType.AS요청게시판_상세,
                    loadParam: p
                );
            }
            else
            {
                MainVM.ToastAsync(Res.common_NoSelectedItems);
            }

        }
        catch (Exception ex)
        {
            LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);
        }
    }



    private RelayCommand<object?> _asRemoveCommand;
    public System.Windows.Input.ICommand AsRemoveCommand => _asRemoveCommand ?? (_asRemoveCommand = new RelayCommand<object?>(OnAsRemove, CanAsRemove));
    private bool CanAsRemove(object? obj)
    {
        var item = obj as IEnumerable<SuyonggaTotalInfoDtoViewModel>;
        if (item != null && !item.IsNullOrEmpty())
        {
            return true;
        }
        return false;
    }
    /// <summary>
    /// Unlike the detail commands, this accepts several rows. Each row's AfterServiceItem is
    /// converted and marked DELETE. After a YES or OK confirmation all of them are sent in one
    /// call, and the board is told to reload if no error log was produced.
    /// </summary>
    private async void OnAsRemove(object? obj)
    {
        try
        {
            if (!CanAsRemove(obj))
            {
                return;
            }
            LogUtil.AddLog($"AS요청삭제: obj={obj}");

            var item = obj as IEnumerable<SuyonggaTotalInfoDtoViewModel>;
            if (item != null)
            {
                if (item.IsNullOrEmpty())
                {
                    MainVM.ToastAsync(Res.common_NoSelectedItems);
                    return;
                }

                var asItemList = item.Select(i => AfterServiceItemDtoViewModel.From(i.AfterServiceItem)).ToList();
                if (asItemList.IsNullOrEmpty())
                {
                    MainVM.ToastAsync($"원본 AS 객체가 없습니다!");
                    return;
                }
                // EditMode is set on the converted copies in asItemList before the confirmation,
                // so cancelling leaves nothing to send.
                asItemList.ForEach(i => i.EditMode = EditModeType.DELETE);

                var result1 = DialogManager.Confirm(Overlay, $"삭제된 AS요청 건은, 복구 불가능 합니다.삭제하시겠습니까?\r\nAS요청 삭제");
                Console.WriteLine($"확인메시지 결과={result1}");
                if (result1 != null && (result1 == DialogReturnType.YES || result1 == DialogReturnType.OK))
                {
                    string? errorLog = null;
                    // errorLog is captured by the progress action and checked after it finishes,
                    // so the failure alert is shown on the caller's side rather than from inside
                    // the action.
                    await RunActionInProgressAsync(async progress =>
                    {
                        LogUtil.AddLog($"RunActionInProgressAsync:  (ThreadId: {Thread.CurrentThread.ManagedThreadId} / IsBackground: {Thread.CurrentThread.IsBackground})", logType: LogType.INFO);
                        progress?.Report(Res.common_Begin ?? "");

                        progress?.Report("AS요청 삭제");
                        var result = await MainVM.DataQueryMaintenanceManagementAfterServiceRegister(asItemList, false, true, EldaVio.SetType.DELETE);

                        var qResult = result.QueryResult;
                        if (qResult.IsSuccess)
                        {
                            var successList = result.ResultData!.SuccessList;
                            var failList = result.ResultData!.FailList;
                            LogUtil.AddLog($"successList={successList.Count()} / failList={failList.Count()}");
                            // A partial failure is reported with an alert, but errorLog stays
                            // empty, so the reload message below is still sent.
                            if (failList.Any())
                            {
                                BeginInvoke(() => DialogManager.Alert(Overlay, $"일부 항목 처리 실패\r\n- 성공: {successList.Count()} / 실패: {failList.Count()}"));
                            }
                        }
                        else
                        {
                            errorLog = result.ErrorLog;
                            if (string.IsNullOrWhiteSpace(errorLog))
                            {
                                errorLog = $"{errorLog}\r\n- {qResult.ResultCode}({Res.common_ErrorCode}: {qResult.ResultErrorCodeDisplay})\r\n- {qResult.Reason}";
                            }
                            else
                            {
                                errorLog += $"\r\n---------------\r\n{errorLog}\r\n- {qResult.ResultCode}({Res.common_ErrorCode}: {qResult.ResultErrorCodeDisplay})\r\n- {qResult.Reason}";
                            }

                        }

                        progress?.Report(Res.common_End ?? "");
                    }, Res.common_OnQuery);

                    // Any error stops here, before the reload message, so the board keeps showing
                    // its rows until the next query.
                    if (!string.IsNullOrWhiteSpace(errorLog))
                    {
                        LogUtil.AddLog(errorLog, logType: LogType.ERROR);
                        DialogManager.Alert(Overlay, errorLog);
                        return;
                    }

                    DataReloadRequestMessageWithTarget<MenuType> message = new(
                        new List<MenuType>() { MainVM.CurrentTotalMenuItem?.MenuID ?? MenuType.NONE, MainVM.LastAccessMenuItem?.MenuID ?? MenuType.NONE }.Distinct().ToList(),
                        MenuType.유지관리종합정보_AS요청게시판
                    );
                    MessagingService.SendMessage(message);
                }
            }
            else
            {
                MainVM.ToastAsync(Res.common_NoSelectedItems);
            }

        }
        catch (Exception ex)
        {
            LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);
        }
    }



    private RelayCommand<object?> _aSCompanyStatusCommand;
    /// <summary>
    /// Always enabled and opens the terminal AS company status menu with no load parameter. Whether
    /// the link appears follows IsASCompanyStatusLinkEnabled, which LoadAsync computes.
    /// </summary>
    public System.Windows.Input.ICommand ASCompanyStatusCommand => _aSCompanyStatusCommand ?? (_aSCompanyStatusCommand = new RelayCommand<object?>(OnASCompanyStatus, CanASCompanyStatus));
    private bool CanASCompanyStatus(object? obj)
    {
        return true;
    }
    private async void OnASCompanyStatus(object? obj)
    {
        try
        {
            if (!CanASCompanyStatus(obj))
            {
                return;
            }
            LogUtil.AddLog($"단말기 AS업체 설정현황: obj={obj}");

            await Overlay.RequestMenu(
                targetMenu: MenuType.AS업체설정현황,
                loadParam: null
            );
        }
        catch (Exception ex)
        {
            LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);
        }
    }


    private RelayCommand<object?> _aSCompanyStatusOnMeterUnitCommand;
    /// <summary>
    /// Always enabled and opens the meter AS company status menu with no load parameter. Its
    /// visibility flag is IsASCompanyStatusByMeterUnitLinkEnabled.
    /// </summary>
    public System.Windows.Input.ICommand ASCompanyStatusOnMeterUnitCommand => _aSCompanyStatusOnMeterUnitCommand ?? (_aSCompanyStatusOnMeterUnitCommand = new RelayCommand<object?>(OnASCompanyStatusOnMeterUnit, CanASCompanyStatusOnMeterUnit));
    private bool CanASCompanyStatusOnMeterUnit(object? obj)
    {
        return true;
    }
    private async void OnASCompanyStatusOnMeterUnit(object? obj)
    {
        try
        {
            if (!CanASCompanyStatusOnMeterUnit(obj))
            {
                return;
            }
            LogUtil.AddLog($"계량기 AS업체 설정현황: obj={obj}");

            await Overlay.RequestMenu(
                targetMenu: MenuType.AS업체설정현황_계량기,
                loadParam: null
            );
        }
        catch (Exception ex)
        {
            LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);
        }
    }



    private RelayCommand<object?> _commAnomalyASRegisterAutoSetCommand;
    /// <summary>
    /// Always enabled and opens the communication-anomaly auto-registration settings with no load
    /// parameter. Its visibility flag is CommAnomalyASRegisterAutoSetLinkEnabled.
    /// </summary>
    public System.Windows.Input.ICommand CommAnomalyASRegisterAutoSetCommand => _commAnomalyASRegisterAutoSetCommand ?? (_commAnomalyASRegisterAutoSetCommand = new RelayCommand<object?>(OnCommAnomalyASRegisterAutoSet, CanCommAnomalyASRegisterAutoSet));
    private bool CanCommAnomalyASRegisterAutoSet(object? obj)
    {
        return true;
    }
    private async void OnCommAnomalyASRegisterAutoSet(object? obj)
    {
        try
        {
            if (!CanCommAnomalyASRegisterAutoSet(obj))
            {
                return;
            }
            LogUtil.AddLog($"통신이상 AS접수 자동설정: obj={obj}");

            await Overlay.RequestMenu(
                targetMenu: MenuType.통신이상AS접수자동설정,
                loadParam: null
            );
        }
        catch (Exception ex)
        {
            LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);
        }
    }

    private RelayCommand<object?> _aSGrantAutoSetCommand;
    /// <summary>
    /// Always enabled and opens the AS auto-approval settings with no load parameter. Its
    /// visibility flag is ASGrantAutoSetLinkEnabled.
    /// </summary>
    public System.Windows.Input.ICommand ASGrantAutoSetCommand => _aSGrantAutoSetCommand ?? (_aSGrantAutoSetCommand = new RelayCommand<object?>(OnASGrantAutoSet, CanASGrantAutoSet));
    private bool CanASGrantAutoSet(object? obj)
    {
        return true;
    }
    private async void OnASGrantAutoSet(object? obj)
    {
        try
        {
            if (!CanASGrantAutoSet(obj))
            {
                return;
            }
            LogUtil.AddLog($"AS자동승인설정: obj={obj}");

            await Overlay.RequestMenu(
                targetMenu: MenuType.AS자동승인설정,
                loadParam: null
            );
        }
        catch (Exception ex)
        {
            LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);
        }
    }

    private RelayCommand<object?> _grantRejectCommand;
    public System.Windows.Input.ICommand GrantRejectCommand => _grantRejectCommand ?? (_grantRejectCommand = new RelayCommand<object?>(OnGrantReject, CanGrantReject));
    /// <summary>
    /// Enabled only while at least one row is checked. ItemCheckedChanged calls
    /// NotifyCanExecuteChanged on this command so the button follows the checkboxes.
    /// </summary>
    private bool CanGrantReject(object? obj)
    {
        if (SuyonggaTotalInfoListVM.CheckedRawItems.IsNullOrEmpty())
        {
            return false;
        }

        return true;
    }
    /// <summary>
    /// The bool parameter picks the action: true opens the approval dialog with the checked rows
    /// and does nothing more here, and false opens the reject dialog and saves the rejection if the
    /// user confirms. A parameter that is not a bool does nothing after the checks.
    /// </summary>
    private async void OnGrantReject(object? obj)
    {
        try
        {
            if (!CanGrantReject(obj))
            {
                return;
            }
            LogUtil.AddLog($"AS요청 승인/거절: obj={obj}");

            if (SuyonggaTotalInfoListVM.CheckedRawItems.IsNullOrEmpty())
            {
                MainVM.ToastAsync(Res.common_NoSelectedItems);
                return;
            }

            if (obj is bool b)
            {
                string? errorLog = null;
                IEnumerable<SuyonggaTotalInfoDtoViewModel>? selItems = SuyonggaTotalInfoListVM.CheckedRawItems;
                List<AfterServiceItemDtoViewModel>? asItemList = selItems.Select(i => AfterServiceItemDtoViewModel.From(i.AfterServiceItem)).ToList();
                if (asItemList.IsNullOrEmpty())
                {
                    MainVM.ToastAsync($"원본 AS 객체가 없습니다!");
                    return;
                }
                // ToList gives the dialogs a fixed list, so rows checked or unchecked while a
                // dialog is open do not change its targets.
                selItems = selItems.ToList();

                // One timestamp is taken before any dialog opens and is used for every item, so
                // all rejected items get the same ModifyTime and DML time.
                var now = DateTime.Now;
                SetType setType;
                BoardDmlDetailType setDetailType;

                setType = SetType.UPDATE;    // AS요청/처리 현황 요청에 대한 거절
                setDetailType = BoardDmlDetailType.승인_거절;

                // 승인 메뉴로 이동
                if (b == true)
                {
                    var vm = new ASGrantViewModel(this);
                    await Overlay.RequestMenu(
                        MenuType.AS요청승인,
                        targetViewModel: vm,
                        asDialog: true,
                        loadParam: selItems
                    );

                }
                // 거절 메뉴로 이동
                else
                {
                    var vm = new ASRejectViewModel(this);
                    await Overlay.RequestMenu(
                        MenuType.AS요청거절,
                        targetViewModel: vm,
                        asDialog: true,
                        loadParam: selItems
                    );

                    // The reject dialog's IsOk and Contents are read after RequestMenu is awaited,
                    // so the dialog's result must be set by the time RequestMenu completes.
                    if (vm != null)
                    {
                        if (vm.IsOk)
                        {
                            var reason = vm.Contents;
                            // An empty reason still rejects the items but leaves ReqContent
                            // unchanged.
                            bool hasReason = !string.IsNullOrEmpty(reason);

                            LogUtil.AddLog("거절사유=" + reason);

                            await RunActionInProgressAsync(async progress =>
                            {
                                LogUtil.AddLog($"RunActionInProgressAsync:  (ThreadId: {Thread.CurrentThread.ManagedThreadId} / IsBackground: {Thread.CurrentThread.IsBackground})", logType: LogType.INFO);
                                progress?.Report(Res.common_Begin ?? "");

                                setDetailType = BoardDmlDetailType.승인_거절;

                                foreach (var i in asItemList)
                                {
                                    // 거절처리
                                    i.AsStatus = AsStatus.승인거절;
                                    // The reason is appended, not overwritten. Example: ReqContent
                                    // "leak" with reason "dup" becomes "leak", CRLF, "거절사유:dup";
                                    // an empty ReqContent becomes just "거절사유:dup".
                                    if (hasReason)
                                    {
                                        if (string.IsNullOrEmpty(i.ReqContent))
                                        {
                                            i.ReqContent = $"거절사유:{reason}";
                                        }
                                        else
                                        {
                                            i.ReqContent += $"\r\n거절사유:{reason}";
                                        }
                                    }
                                    // ModifyTime and the DML fields use the shared timestamp and
                                    // the logged-in user from UserInfo.
                                    i.ModifyTime = now;


                                    // Data 수정 정보 업데이트
                                    // 마스터
                                    i.UpdateBaseDmlData(UserInfo.UserID, UserInfo.UserSeqId, now, UserInfo);
                                }

                                // All converted items are sent as one UPDATE with detail type
                                // 승인_거절. Only a full success sends the reload message; partial
                                // failures are alerted.
                                progress?.Report("거절");

                                // DB 처리
                                var result = await MainVM.DataQueryMaintenanceManagementAfterServiceRegister(asItemList, true, false, setType, setDetailType);

                                var qResult = result.QueryResult;
                                if (qResult.IsSuccess)
                                {
                                    var successList = result.ResultData!.SuccessList;
                                    var failList = result.ResultData!.FailList;
                                    LogUtil.AddLog($"successList={successList.Count()} / failList={failList.Count()}");
                                    if (failList.Any())
                                    {
                                        BeginInvoke(() => DialogManager.Alert(Overlay, $"일부 항목 처리 실패\r\n- 성공: {successList.Count()} / 실패: {failList.Count()}"));
                                    }

                                    DataReloadRequestMessageWithTarget<MenuType> message = new(
                                        new List<MenuType>() { MainVM.CurrentTotalMenuItem?.MenuID ?? MenuType.NONE, MainVM.LastAccessMenuItem?.MenuID ?? MenuType.NONE }.Distinct().ToList(),
                                        MenuType.유지관리종합정보_AS요청게시판
                                    );
                                    MessagingService.SendMessage(message);
                                }
                                else
                                {
                                    errorLog = result.ErrorLog;
                                    if (string.IsNullOrWhiteSpace(errorLog))
                                    {
                                        errorLog = $"{errorLog}\r\n- {qResult.ResultCode}({Res.common_ErrorCode}: {qResult.ResultErrorCodeDisplay})\r\n- {qResult.Reason}";
                                    }
                                    else
                                    {
                                        errorLog += $"\r\n---------------\r\n{errorLog}\r\n- {qResult.ResultCode}({Res.common_ErrorCode}: {qResult.ResultErrorCodeDisplay})\r\n- {qResult.Reason}";
                                    }
                                }

                                progress?.Report(Res.common_End ?? "");
                            }, "거절");

                            // Shown after the progress action finishes, from the command handler,
                            // once the overlay has closed.
                            if (!string.IsNullOrWhiteSpace(errorLog))
                            {
                                LogUtil.AddLog(errorLog, logType: LogType.ERROR);
                                DialogManager.Alert(Overlay, errorLog);
                            }
                        }
                        else
                        {
                            // A cancelled reject dialog only logs its SelectedRestult; no item is
                            // changed and nothing is saved.
                            LogUtil.AddLog($"SelectedRestult={vm.SelectedRestult}");
                        }
                    }

                }


            }
        }
        catch (Exception ex)
        {
            LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);
        }
    }


    public override void InitiaizeVM([CallerMemberName] string caller = "")
        => base.InitiaizeVM(caller);

    /// <summary>
    /// Runs the base load and clears the dirty state, then refreshes the apply command and
    /// recomputes the link flags. A MenuType parameter (menu entry) queries with the board's own
    /// parameters; any other non-null parameter goes to QueryAsync, which accepts only the board's
    /// parameter type; null runs no query.
    /// </summary>
    public override async Task LoadAsync(object? loadParam = null, [CallerMemberName] string caller = "")
    {
        await base.LoadAsync(loadParam, caller);

        IsDirtyMessageList = Enumerable.Empty<string>();
        IsDirty = false;

        // IsDirty was just cleared, so this disables the apply button until another bookmark
        // change sets IsDirty again.
        _applyInterestSuyonggaCommand?.NotifyCanExecuteChanged();

        // Non-AS-company users with AsHighCouncil or 관리자 authority get all four links; everyone
        // else, including any AS company user, gets none.
        if (!UserInfo.AsCompanyRole)
        {
            if (UserInfo.AsHighCouncil || UserInfo.AuthorityItemInfo.AuthorityType == AuthorityType.관리자)
            {
                IsASCompanyStatusLinkEnabled = true;
                IsASCompanyStatusByMeterUnitLinkEnabled = true;
                ASGrantAutoSetLinkEnabled = true;
                CommAnomalyASRegisterAutoSetLinkEnabled = true;
            }
            else
            {
                IsASCompanyStatusLinkEnabled = false;
                IsASCompanyStatusByMeterUnitLinkEnabled = false;
                ASGrantAutoSetLinkEnabled = false;
                CommAnomalyASRegisterAutoSetLinkEnabled = false;
            }
        }
        else
        {
            IsASCompanyStatusLinkEnabled = false;
            IsASCompanyStatusByMeterUnitLinkEnabled = false;
            ASGrantAutoSetLinkEnabled = false;
            CommAnomalyASRegisterAutoSetLinkEnabled = false;
        }

        if (loadParam is MenuType menuType)
        {
            LogUtil.AddLog("메뉴 초기 진입");
            await QueryAsync(QueryParameterVM);
        }
        else
        {
            if (loadParam != null)
            {
                await QueryAsync(loadParam);
            }
        }

        // 조회 실패 시 오류 처리
        if (!string.IsNullOrWhiteSpace(LogStr))
        {
            LogUtil.AddLog(LogStr, logType: LogType.ERROR);
            DialogManager.Alert(Overlay, LogStr);
        }
    }


    /// <summary>
    /// The stored LoadParam is passed and the argument is ignored, so a reload repeats the original
    /// entry.
    /// </summary>
    public override async Task ReLoadAsync(object? loadParam = null, [CallerMemberName] string caller = "")
    {
        await base.ReLoadAsync(LoadParam, caller);
    }
    /// <summary>
    /// Registers with the shared MessagingManager instance, so this view model also receives the
    /// reload messages its own commands send. That completes the path save, then message, then
    /// ReLoadAsync, then a fresh query.
    /// </summary>
    public override void InitMessaging([CallerMemberName] string caller = "")
    {
        base.InitMessaging(caller);

        //  Messenger는 공용 인스턴스(WeakReferenceMessenger.Default)를 사용하여 
        //  동적으로 ViewModel을 생성해도 메시지를 수신할 수 있도록 합니다.
        MessagingService = MessagingManager.Instance;

        # region RegisterMessage
        
        MessagingService.RegisterMessage<DataReloadRequestMessageWithTarget<MenuType>>(this, async (recipient, message) =>
        {
            // The message is used before the null check below, so that check does not cover this
            // log line.
            LogUtil.AddLog($"recipient={recipient} / sender={message.Sender} / message={message} / ClassInstanceID={ClassInstanceID}");

            // 나에게 보내는 메시지인지 확인 - 공통
            if (message != null)
            {
                // Only messages naming this board's menu type trigger a reload; others are logged
                // and ignored.
                if (message!.TargetList.Contains(MenuType.유지관리종합정보_AS요청게시판))
                {
                    await ReLoadAsync();
                }
            }
        });
        // Selection messages are only logged; nothing else happens in response.
        MessagingService.RegisterMessage<MultiItemsSelectedMessage<SuyonggaTotalInfoDtoViewModel, MenuType>>(this, async (recipient, message) =>
        {
            LogUtil.AddLog($"recipient={recipient} / sender={message.Sender} / message={message} / ClassInstanceID={ClassInstanceID}");
        });
        #endregion
    }

    protected override void OnCloseRequested()
    {
        base.OnCloseRequested();
    }

    /// <summary>
    /// Dispose runs before base.Destroyed, so handlers and message registrations are gone before
    /// the base tears down.
    /// </summary>
    public override void Destroyed()
    {
        Dispose();
        base.Destroyed();
    }

    /// <summary>
    /// 해지 작업
    /// </summary>
    /// <param name="disposing"></param>
    protected override void Dispose(bool disposing)
    {
        // The disposedValue guard lets Dispose be called repeatedly; handler removal runs only on
        // the first explicit dispose.
        if (!disposedValue)
        {
            if (disposing)
            {

                // Removes the same eight weak handlers the constructor added, with the same event
                // names and argument types, so the list stops calling back into this instance.
                System.Windows.WeakEventManager<ItemsControlViewModel<NoticeBoardByAsGrantManagementQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>, RunResultEventArgs>.RemoveHandler(SuyonggaTotalInfoListVM, "RunCompleted", RunCompleted);
                System.Windows.WeakEventManager<ItemsControlViewModel<NoticeBoardByAsGrantManagementQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>, EventArgs>.RemoveHandler(SuyonggaTotalInfoListVM, "ItemsLoaded", ItemsLoaded);
                System.Windows.WeakEventManager<ItemsControlViewModel<NoticeBoardByAsGrantManagementQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>, NotifyCollectionChangedEventArgs>.RemoveHandler(SuyonggaTotalInfoListVM, "ItemCollectionChanged", ItemCollectionChanged);
                System.Windows.WeakEventManager<ItemsControlViewModel<NoticeBoardByAsGrantManagementQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>, ItemsControlViewModel<NoticeBoardByAsGrantManagementQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>.ItemSelectionChangedEventArgs>.RemoveHandler(SuyonggaTotalInfoListVM, "ItemSelectionChanged", ItemSelectionChanged);
                System.Windows.WeakEventManager<ItemsControlViewModel<NoticeBoardByAsGrantManagementQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>, ItemsControlViewModel<NoticeBoardByAsGrantManagementQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>.ItemSelectionChangedEventArgs>.RemoveHandler(SuyonggaTotalInfoListVM, "ItemCheckedChanged", ItemCheckedChanged);
                System.Windows.WeakEventManager<ItemsControlViewModel<NoticeBoardByAsGrantManagementQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>, ItemsControlViewModel<NoticeBoardByAsGrantManagementQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>.CellSelectionChangedEventArgs>.RemoveHandler(SuyonggaTotalInfoListVM, "SelectedCellCollectionChanged", SelectedCellCollectionChanged);
                System.Windows.WeakEventManager<ItemsControlViewModel<NoticeBoardByAsGrantManagementQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>, ItemsControlViewModel<NoticeBoardByAsGrantManagementQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>.CellDoubleClickEventArgs>.RemoveHandler(SuyonggaTotalInfoListVM, "CellDoubleClick", CellDoubleClick);
                System.Windows.WeakEventManager<ItemsControlViewModel<NoticeBoardByAsGrantManagementQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>, BookMarkStatusChangedEventArgs>.RemoveHandler(SuyonggaTotalInfoListVM, "BookMarkStatusChanged", BookMarkStatusChanged);

                // Both message types registered in InitMessaging are unregistered, so a disposed
                // board no longer reloads on reload messages.
                MessagingService.UnregisterAllMessages<DataReloadRequestMessageWithTarget<MenuType>>(this);
                MessagingService.UnregisterAllMessages<MultiItemsSelectedMessage<SuyonggaTotalInfoDtoViewModel, MenuType>>(this);

            }
        }
        base.Dispose(disposing);
    }


    /// <summary>
    /// Accepts only the board's query parameter type. It stores a page-1, 100-row parameter built
    /// from QueryParameterVM as LastPageQueryParam and runs the list's page command on a
    /// thread-pool thread. Any other type is appended to LogStr. The finally block clears LogStr
    /// and IsBusy on every path.
    /// </summary>
    public async Task QueryAsync(object loadParam)
    {
        try
        {
            if (loadParam is NoticeBoardByAsGrantManagementQueryParameterDtoViewModel qp)
            {
                await RunActionInProgressAsync(async (progress) =>
                {
                    LogUtil.AddLog($" (ThreadId: {Thread.CurrentThread.ManagedThreadId} / IsBackground: {Thread.CurrentThread.IsBackground})", logType: LogType.INFO);
                    progress?.Report(Res.common_Begin ?? "");

                    PaginationQueryItemViewModel<NoticeBoardByAsGrantManagementQueryParameterDtoViewModel> paginationQueryParam = new(PageMoveType.DesignatedPage, 0, 1, 100, QueryParameterVM)
                    {
                        AsAsync = false,
                    };
                    // Stored before the command runs so LastPageQueryParam is available while
                    // loading; ItemsLoaded later replaces it with the list's own parameter.
                    LastPageQueryParam = paginationQueryParam;
                    await Task.Run(() =>
                    {
                        // The command is executed with AsAsync set to false inside Task.Run, so
                        // the query runs off the UI thread while the progress action awaits it.
                        SuyonggaTotalInfoListVM!.PageQueryCommand.Execute(LastPageQueryParam);
                    });

                    progress?.Report(Res.common_End ?? "");
                }, Res.common_OnQuery);
            }
            else
            {
                var errLog = $"loadParam type mismatch: {loadParam}";
                // Messages accumulate with a dashed separator. Example: LogStr "A" plus a mismatch
                // for X becomes "A", CRLF, dashes, CRLF, "loadParam type mismatch: X".
                if (string.IsNullOrWhiteSpace(LogStr))
                {
                    LogStr = errLog ?? "";
                }
                else
                {
                    LogStr = LogStr + "\r\n---------------\r\n" + errLog;
                }
            }

            if (!string.IsNullOrWhiteSpace(LogStr))
            {
                IsBusy = false;
                LogUtil.AddLog(LogStr, logType: LogType.ERROR);
            }
        }
        catch (Exception ex)
        {
            LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);
            IsBusy = false;
            return;
        }
        finally
        {
            // 조회 매개변수는 리로드를 위해 보존되므로 별도 초기화하지 않는 런타임 변수는 오류 처리 후 초기화
            LogStr = "";

            IsBusy = false;
        }
    }

    /// <summary>
    /// Builds the column chooser for one filter target from AppConfig.DataGridColumnFilteListDict.
    /// It adds a keyword filter and a checked-change handler that writes the selection back into
    /// AppConfig, then copies the stored IsSelected onto each loaded item. On any exception it logs
    /// and returns an empty list view model, so callers never get null.
    /// </summary>
    public ItemsControlViewModel<object, DataColumnItem>? CreateDataGridColumnFilterListViewModel(DataGridColumnFilterTarget filterTarget)
    {
        try
        {
            // filterTarget에 따라 컬럼 리스트 정보 가져옴
            ItemsControlViewModel<object, DataColumnItem>? listVM = new(null);

            listVM = new ItemsControlViewModel<object, DataColumnItem>(this)
            {
                GetItemDisplayNameDelegate = item => item.ColumnName,
                GetItemCategoryDelegate = item => item.ColumnGroup,
            };
            // Case-insensitive substring match on ColumnName; non-column objects and a blank
            // keyword pass, like the customer list's filter.
            listVM.Filter = obj =>
            {
                if (obj is DataColumnItem vm)
                {
                    var keyword = listVM?.SearchKeyword;
                    if (string.IsNullOrWhiteSpace(keyword))
                    {
                        return true;
                    }
                    keyword = keyword.ToLower();
                    return vm.ColumnName.ToLower().Contains(keyword);
                }
                return true;
            };
            listVM.InitiaizeVM();
            // A normal event subscription is used here because this view model creates and owns
            // listVM; the handler is the only code that saves column choices.
            listVM.ItemCheckedChanged += (sender, e) =>
            {
                // 선택된 항목의 컬럼 타입을 수집
                CheckedDataGridColumnTypeList = listVM?.CheckedItems.Select(i => i.Payload).Select(i => i.ColumnType).ToList();

                // 선택된 항목을 저장소(AppConfig)에 저장
                foreach (var i in MainVM.AppConfig.DataGridColumnFilteListDict[filterTarget])
                {
                    // A column marked IsFixedSelected stays selected in AppConfig even when the
                    // user unchecks it; every other entry follows the checked column types.
                    if (i.IsFixedSelected || CheckedDataGridColumnTypeList.Contains(i.ColumnType))
                    {
                        i.IsSelected = true;
                    }
                    else
                    {
                        i.IsSelected = false;
                    }
                }
                var selItemsCount = listVM.Items.Where(i => i.IsSelected).Count();
                var notSelItemsCount = listVM.Items.Where(i => !i.IsSelected).Count();

                LogUtil.AddLog($"ItemCheckedChanged / {e.Items.Count()} / selItemsCount ={selItemsCount} / notSelItemsCount={notSelItemsCount}");
                // The list's footer shows the checked column names joined by AggregatedPrint.
                listVM.PaginationInfo = listVM.CheckedItems.Select(i => i.DisplayName).AggregatedPrint();

            };

            // Indexing the dictionary throws when no entry exists for filterTarget, which the
            // catch turns into an empty list view model.
            var itemsList = MainVM.AppConfig.DataGridColumnFilteListDict[filterTarget];

            if (!itemsList.IsNullOrEmpty())
            {
                // The stored selection is copied onto both the list wrapper and its payload,
                // matching by ColumnType. With n items and m stored entries this is n×m
                // comparisons, and if several entries share a ColumnType the last one wins.
                listVM.LoadData(itemsList);

                foreach (var i in listVM.Items)
                {
                    foreach (var j in itemsList)
                    {
                        if (j.ColumnType == i.Payload.ColumnType)
                        {
                            i.Payload.IsSelected = i.IsSelected = j.IsSelected;
                        }
                    }
                }
            }
            else
            {
                LogUtil.AddLog("DataGridColumnFilterList is NULL or EMPTY", logType: LogType.ERROR);
            }

            return listVM;
        }
        catch (Exception ex)
        {
            LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);
            return new ItemsControlViewModel<object, DataColumnItem>(null!);
        }
    }
    #region 이벤트 핸들러

    /// <summary>
    /// 목록 조회 실행 완료 처리
    /// 실패한 경우 사유를 알림창으로 표시함
    /// </summary>
    private void RunCompleted(object? sender, RunResultEventArgs e)
    {
        // A failed run shows its Reason in an alert queued with BeginInvoke; a successful run only
        // logs the thread.
        LogUtil.AddLog($"RunCompleted /  ThreadId={Thread.CurrentThread.ManagedThreadId} / IsBackground={Thread.CurrentThread.IsBackground}");

        var r = e.RunResult;
        if (!r.IsSuccess)
        {
            string? errLog = null;
            errLog = r.Reason;
            BeginInvoke(() =>
            {
                DialogManager.Alert(Overlay, errLog);
            });
        }
    }

    /// <summary>
    /// 조회 완료 후 목록(새로 로드된 데이터) 처리
    /// </summary>
    private void ItemsLoaded(object? sender, EventArgs e)
    {
        // SelectionMode is read here before the null check below.
        LogUtil.AddLog($"ItemsLoaded / {SuyonggaTotalInfoListVM.SelectionMode} /  ThreadId={Thread.CurrentThread.ManagedThreadId} / IsBackground={Thread.CurrentThread.IsBackground}");

        if (SuyonggaTotalInfoListVM != null)
        {
            var itemsCnt = SuyonggaTotalInfoListVM.Items.Count();
            if (SuyonggaTotalInfoListVM.PageQueryDelegateParameter != null)
            {
                // Follows the parameter the list actually used, so page moves made inside the grid
                // also update LastPageQueryParam.
                LastPageQueryParam = SuyonggaTotalInfoListVM.PageQueryDelegateParameter;
            }

            SuyonggaTotalInfoListVM.PaginationInfo = $"신규 데이터 로드: {itemsCnt}항목 / {(SuyonggaTotalInfoListVM.AttachedData != null ? "AttachedData" : "")} ";
        }
    }

    /// <summary>
    /// 항목 컬렉션 변경 발생시(추가, 삭제 등) 처리
    /// </summary>
    private void ItemCollectionChanged(object? sender, NotifyCollectionChangedEventArgs e)
    {
        // Logging only: it records the view's count and the change action, and leaves state
        // untouched.
        var colview = SuyonggaTotalInfoListVM.ItemCollectionView;
        if (colview != null)
        {
            LogUtil.AddLog($"ItemCollectionChanged / Total Count: {colview.Count} / Action: {e.Action} / OldItems: {e.OldItems?.Count} / NewItems: {e.NewItems?.Count} / ThreadId={Thread.CurrentThread.ManagedThreadId} / IsBackground={Thread.CurrentThread.IsBackground}");
        }
    }

    /// <summary>
    /// 행(Row) 선택(Selected) 변경 시 처리
    /// </summary>
    private void ItemSelectionChanged(object? sender, ItemsControlViewModel<NoticeBoardByAsGrantManagementQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>.ItemSelectionChangedEventArgs e)
    {
        // Only the first item in the event is used; it sets the footer to title/MeterManId and
        // goes through the SelectedSuyongga setter to the side panel.
        LogUtil.AddLog($"ItemSelectionChanged / {SuyonggaTotalInfoListVM.SelectionMode} / {e.Items.Count()} / ThreadId={Thread.CurrentThread.ManagedThreadId} / IsBackground={Thread.CurrentThread.IsBackground}");

        var item = e.Items.FirstOrDefault();

        if (item != null)
        {
            SuyonggaTotalInfoListVM.PaginationInfo = $"{item.Payload.SuyonggaInfo.SuyonggaTitle}/{item.Payload.SuyonggaInfo.MeterManId}";
            SelectedSuyongga = item.Payload;
        }
    }

    /// <summary>
    /// 항목(Row) 체크(Checked) 변경 시 처리
    /// </summary>
    private void ItemCheckedChanged(object? sender, ItemsControlViewModel<NoticeBoardByAsGrantManagementQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>.ItemSelectionChangedEventArgs e)
    {
        LogUtil.AddLog($"ItemCheckedChanged / {e.Items.Count()} / ManagedThreadId={Thread.CurrentThread.ManagedThreadId}  / IsBackground={Thread.CurrentThread.IsBackground}");

        // Checking or unchecking rows is what enables or disables GrantRejectCommand, since
        // CanGrantReject reads CheckedRawItems.
        _grantRejectCommand?.NotifyCanExecuteChanged();

        SuyonggaTotalInfoListVM.PaginationInfo = SuyonggaTotalInfoListVM.CheckedItems.Select(i => i.Payload.SuyonggaInfo.SuyonggaTitle).AggregatedPrint();
    }

    /// <summary>
    /// 선택된 셀 컬렉션의 변경 이벤트 처리
    /// </summary>
    private void SelectedCellCollectionChanged(object? sender, ItemsControlViewModel<NoticeBoardByAsGrantManagementQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>.CellSelectionChangedEventArgs e)
    {
        // Reads the list's CurrentCell, not the cells in the event, to find the row.
        LogUtil.AddLog($"SelectedCellCollectionChanged / {SuyonggaTotalInfoListVM.SelectionMode} / {SuyonggaTotalInfoListVM.SelectionUnit} / {e.Cells.Count()} / ThreadId={Thread.CurrentThread.ManagedThreadId} / IsBackground={Thread.CurrentThread.IsBackground}");


        int displayIndex = -1;
        bool isFrozen = false;
        string? displayName = null;
        SelectableItemViewModel<SuyonggaTotalInfoDtoViewModel>? item = null;

        var curCell = SuyonggaTotalInfoListVM.CurrentCell;
        if (curCell.IsValid)
        {
            var column = curCell.Column;
            item = curCell.Item as SelectableItemViewModel<SuyonggaTotalInfoDtoViewModel>;

            isFrozen = column.IsFrozen;
            displayIndex = column.DisplayIndex;
            displayName = column.Header?.ToString() ?? "TemplateCol";
            LogUtil.AddLog($"Selected DataGridCell:  displayIndex={displayIndex} / displanName={displayName} / isFrozen={isFrozen}");
        }

        // Only in cell selection mode does a cell change move SelectedSuyongga. An invalid current
        // cell leaves item null, which clears the selection.
        if (SuyonggaTotalInfoListVM.SelectionUnit == System.Windows.Controls.DataGridSelectionUnit.Cell)
        {
            SelectedSuyongga = item?.Payload;
        }
    }

    /// <summary>
    /// 데이터그리드 셀 더블클릭 처리
    /// </summary>
    private async void CellDoubleClick(object? sender, ItemsControlViewModel<NoticeBoardByAsGrantManagementQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>.CellDoubleClickEventArgs e)
    {
        // A double click on a row opens the AS detail for that single row, passing it as both the
        // target list and the target item; a null row only logs the cell.
        LogUtil.AddLog($"CellDoubleClick / {SuyonggaTotalInfoListVM.SelectionMode} / {SuyonggaTotalInfoListVM.SelectionUnit} / {e.Cells.Count()} / ThreadId={Thread.CurrentThread.ManagedThreadId} / IsBackground={Thread.CurrentThread.IsBackground}");
        var rowItem = e.RowItem;

        var cell = e.Cells.FirstOrDefault();

        var column = cell.Column;

        var isFrozen = column.IsFrozen;
        int displayIndex = column.DisplayIndex;
        object displayName = column.Header ?? "TemplateCol";

        LogUtil.AddLog($"Selected Cell By DoubleClick:  displayIndex={displayIndex} / displanName={displayName} / isFrozen={isFrozen}");

        if (rowItem != null)
        {
            LogUtil.AddLog($"Selected RowItem By DoubleClick:  SuyName={rowItem?.SuyonggaInfo.SuyName}");

            IEnumerable<SuyonggaTotalInfoDtoViewModel> targetSuyonggaInfoList = new List<SuyonggaTotalInfoDtoViewModel>() { rowItem }.ToList();
            AfterServiceItemDetailViewQueryParameterDtoViewModel param = new AfterServiceItemDetailViewQueryParameterDtoViewModel()
            {
                TargetSuyonggaInfoList = targetSuyonggaInfoList,
                TargetSuyonggaInfo = rowItem,
            };

            await Overlay.RequestMenu(
                MenuType.AS요청게시판_상세,
                loadParam: param
            );
        }
    }

    /// <summary>
    /// 즐겨찾기 상태 변경 시 
    /// </summary>
    private void BookMarkStatusChanged(object? sender, BookMarkStatusChangedEventArgs e)
    {
        // Recomputes the whole pending bookmark state from RawItems on each event, not just the
        // changed row. A row counts as pending only when its BookMarkStat equals exactly
        // NO|INTERIM_ADD or YES|INTERIM_REMOVE.
        var suyonggaTotalInfo = SuyonggaTotalInfoListVM.SelectedItem?.Payload;
        var bookMarkGroupCheck = e.AssignBookmarkGroup;
        LogUtil.AddLog($"BookMarkStatusChanged:  IsBookmarked={suyonggaTotalInfo?.SuyonggaInfo.IsBookmarked} / BookMarkStat={suyonggaTotalInfo?.SuyonggaInfo.BookMarkStat} / e.BookMarkStat={e.BookMarkStat} / e.AssignBookmarkGroup={bookMarkGroupCheck} / ThreadId={Thread.CurrentThread.ManagedThreadId} / IsBackground={Thread.CurrentThread.IsBackground}");

        IsDirty = SuyonggaTotalInfoListVM.RawItems.Any(i => i.SuyonggaInfo.BookMarkStat == (BookMarkStatus.NO | BookMarkStatus.INTERIM_ADD) || i.SuyonggaInfo.BookMarkStat == (BookMarkStatus.YES | BookMarkStatus.INTERIM_REMOVE));
        if (IsDirty)
        {
            var changedItems = SuyonggaTotalInfoListVM.RawItems.Count(i => i.SuyonggaInfo.BookMarkStat == (BookMarkStatus.NO | BookMarkStatus.INTERIM_ADD) || i.SuyonggaInfo.BookMarkStat == (BookMarkStatus.YES | BookMarkStatus.INTERIM_REMOVE));

            // Assigns the add list before the remove list because the remove setter reads
            // ShowBookMarkGroupPopup. Both are deferred Where queries, so later enumeration in
            // OnApplyInterestSuyongga sees the rows' states at that time.
            SuyonggaInfoListToBookmarkAdd = SuyonggaTotalInfoListVM.RawItems.Where(i => i.SuyonggaInfo.BookMarkStat == (BookMarkStatus.NO | BookMarkStatus.INTERIM_ADD));
            var addCount = SuyonggaInfoListToBookmarkAdd.Count();
            SuyonggaInfoListToBookmarkRemove = SuyonggaTotalInfoListVM.RawItems.Where(i => i.SuyonggaInfo.BookMarkStat == (BookMarkStatus.YES | BookMarkStatus.INTERIM_REMOVE));
            var removeCount = SuyonggaInfoListToBookmarkRemove.Count();

            var dirtyMsgs = new List<string>();
            // Builds one dirty message. Example: 3 pending rows with 2 adds and 1 remove give "-
            // {InterestGroup}({All}: 3 / {Add}: 2 / {Delete}: 1)"; a zero count is left out.
            var log = $"- {Res.common_InterestGroup}";
            var summary = $"{Res.common_All}: {changedItems}";
            if (addCount > 0)
            {
                summary += $" / {Res.common_Add}: {addCount}";
            }
            if (removeCount > 0)
            {
                summary += $" / {Res.common_Delete}: {removeCount}";
            }
            log = $"{log}({summary})";
            dirtyMsgs.Add(log);

            IsDirtyMessageList = dirtyMsgs;
        }
        else
        {
            // When nothing is pending, only the message list is cleared and IsDirty disables the
            // apply command; the add and remove lists keep their last values.
            IsDirtyMessageList = Enumerable.Empty<string>();
        }

        // Re-queries CanApplyInterestSuyongga so the apply button follows the IsDirty value set
        // above.
        _applyInterestSuyonggaCommand?.NotifyCanExecuteChanged();
    }

    #endregion
}
