/*
 * View model for a maintenance board of AS requests. It pages customer rows from the server into
 * SuyonggaTotalInfoListVM and offers commands that act on the rows passed in or checked there. A
 * query starts in QueryCommand or LoadAsync and goes through QueryAsync, which stores a first-page
 * PaginationQueryItemViewModel in LastPageQueryParam and runs the list's PageQueryCommand, whose
 * delegate calls MainVM. The list raises events, attached by name, that the handlers here turn
 * into selection, status text and bookmark state. Bookmark toggles set IsDirty and the add and
 * remove lists read by ApplyInterestSuyonggaCommand, reload messages rerun the query, and Dispose
 * detaches the handlers and messages.
 */
using LanvoRix;
using FensaTia;
using DorleZo;
using EldaVio;
using PellaRen;
using ObvoTo;
using CommunityToolkit.Mvvm.Input;
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Data;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Res = FensaTia.Localization.Res;

// 유지관리종합정보 AS요청게시판기능을 위한 기능구현용 뷰모델

namespace NorveVio;

/// <summary>
/// Dialog view model that owns the row list, the query parameters and the column selector for the
/// board. Every command catches its own exceptions and only logs them, so a failure inside a
/// command never reaches the caller.
/// </summary>
public class ASRequestNoticeBoardViewModel : DialogViewModel
{
    #region << 컨스트럭터 >>
    /// <summary>
    /// Builds the child view models in a fixed order: query parameters first, then the row list and
    /// its event wiring, then the column filter list, which the column selector takes. The parent
    /// view model is passed on to the base class.
    /// </summary>
    public ASRequestNoticeBoardViewModel(ViewModelBase parentViewModel = null) : base(parentViewModel)
    {
        this.WhoAmI = "유지관리 종합정보 AS요청 게시판 VM";
        MainVM = ViewModelMain.Instance;
        UserInfo = MainVM.AppConfig.UserInfo;
        // Reading QueryCommand and ExcelExportCommand here runs their lazy getters, so the query
        // parameter view model holds the same command instances that this class exposes.
        QueryParameterVM = new NoticeBoardByAsRequestManagementQueryParameterDtoViewModel(this)
        {
            QueryCommand = QueryCommand,
            ExcelExportCommand = ExcelExportCommand
        };

        // Fixes the height of the extra filter area at 515 and resets the filter with group type
        // NONE and false as the second argument before any query runs.
        QueryParameterVM.QueryFilterVM.MoreFilterHeight = 515;
        QueryParameterVM.QueryFilterVM.ResetFilter(QueryFilterGroupType.NONE, false);
        IsRegisterMemoEnabled = true;
        IsShowMemoEnabled = true;
        IsRegisterASEnabled = true;
        // The backing field starts true, but the constructor turns Excel export off at start.
        IsExcelExportEnabled = false;
        // Nothing in this class sets the private field before this point, so the block runs when
        // the object is built.
        if (SuyonggaTotalInfoListVM == null)
        {
            // The list pages through PageQueryDelegate, so each page request from the grid and
            // from QueryAsync ends in the same MainVM query method. Each row's display name is its
            // SuyonggaTitle.
            SuyonggaTotalInfoListVM = new ItemsControlViewModel<NoticeBoardByAsRequestManagementQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>(this.MainVM)
            {
                IsTitleVisible = false,
                GetItemDisplayNameDelegate = (item) => { return item.SuyonggaInfo.SuyonggaTitle; },
                PageQueryDelegate = this.MainVM.DataQueryMaintenanceManagementNoticeBoardByASRequestManagement,


            };
            // Search filter: a blank keyword keeps every row, and objects of another type are
            // always kept. Otherwise the keyword and the title are lowered and compared as a
            // substring, so the keyword "Ab" matches the title "Labs" because "labs" contains
            // "ab".
            SuyonggaTotalInfoListVM.Filter = (obj) =>
            {
                if (obj is SuyonggaTotalInfoDtoViewModel vm)
                {
                    string? keyword = SuyonggaTotalInfoListVM.SearchKeyword;
                    if (string.IsNullOrWhiteSpace(keyword)) return true;
                    keyword = keyword.ToLower();

                    return vm.SuyonggaInfo.SuyonggaTitle.ToLower().Contains(keyword);
                }
                return true;
            };
            // InitiaizeVM runs before LoadAsync. A constructor cannot await, so the task that
            // LoadAsync returns is left to run on its own.
            SuyonggaTotalInfoListVM.InitiaizeVM();
            SuyonggaTotalInfoListVM.LoadAsync();

            // Hands the memo command to the list so the list can call it with a single row or with
            // a row sequence.
            SuyonggaTotalInfoListVM.ShowMemoCommand = this.ShowMemoCommand;
            // Handlers are attached by event name through WeakEventManager, so the list holds only
            // a weak reference to this view model. Each name must match an event on the list
            // exactly; Dispose removes the same names and delegates again.
            WeakEventManager<ItemsControlViewModel<NoticeBoardByAsRequestManagementQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>, RunResultEventArgs>.AddHandler(SuyonggaTotalInfoListVM, "RunCompleted", RunCompleted);
            WeakEventManager<ItemsControlViewModel<NoticeBoardByAsRequestManagementQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>, EventArgs>.AddHandler(SuyonggaTotalInfoListVM, "ItemsLoaded", ItemsLoaded);
            WeakEventManager<ItemsControlViewModel<NoticeBoardByAsRequestManagementQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>, NotifyCollectionChangedEventArgs>.AddHandler(SuyonggaTotalInfoListVM, "ItemCollectionChanged", ItemCollectionChanged);
            WeakEventManager<ItemsControlViewModel<NoticeBoardByAsRequestManagementQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>, ItemsControlViewModel<NoticeBoardByAsRequestManagementQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>.ItemSelectionChangedEventArgs>.AddHandler(SuyonggaTotalInfoListVM, "ItemSelectionChanged", ItemSelectionChanged);
            WeakEventManager<ItemsControlViewModel<NoticeBoardByAsRequestManagementQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>, ItemsControlViewModel<NoticeBoardByAsRequestManagementQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>.ItemSelectionChangedEventArgs>.AddHandler(SuyonggaTotalInfoListVM, "ItemCheckedChanged", ItemCheckedChanged);
            WeakEventManager<ItemsControlViewModel<NoticeBoardByAsRequestManagementQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>, ItemsControlViewModel<NoticeBoardByAsRequestManagementQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>.CellSelectionChangedEventArgs>.AddHandler(SuyonggaTotalInfoListVM, "SelectedCellCollectionChanged", SelectedCellCollectionChanged);
            WeakEventManager<ItemsControlViewModel<NoticeBoardByAsRequestManagementQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>, ItemsControlViewModel<NoticeBoardByAsRequestManagementQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>.CellDoubleClickEventArgs>.AddHandler(SuyonggaTotalInfoListVM, "CellDoubleClick", CellDoubleClick);
            WeakEventManager<ItemsControlViewModel<NoticeBoardByAsRequestManagementQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>, BookMarkStatusChangedEventArgs>.AddHandler(SuyonggaTotalInfoListVM, "BookMarkStatusChanged", BookMarkStatusChanged);
            // Runs the setter, so the sub panel of the main window is given the list's current
            // selection, or null if nothing is selected.
            SelectedSuyongga = SuyonggaTotalInfoListVM.SelectedItem?.Payload;
        }

        // Builds the column list from the column settings stored in AppConfig for this board;
        // Excel export later reads its checked items.
        DataGridColumnFilterListVM = CreateDataGridColumnFilterListViewModel(DataGridColumnFilterTarget.유지관리종합정보_AS요청게시판);

        // The selector shares the same column list instance, so checks made in the selector are
        // the ones the Excel export reads.
        ColumnSelectorVM = new ColumnSelectorViewModel(this)
        {
            DataGridColumnFilterListVM = DataGridColumnFilterListVM,
            ColumnSelectorHeight = 500,
        };
        // Creates the per-menu settings dictionary on MainVM when it does not exist yet, so later
        // lookups find a dictionary.
        if (MainVM.SettingByMenuDict == null)
            MainVM.SettingByMenuDict = new Dictionary<MenuType, SettingByMenu>();

    }

    #endregion << 컨스트럭터 >>;

    #region << 프로퍼티 >>
    /// <summary>
    /// Main application view model, taken from its singleton in the constructor and used for
    /// queries, menus, toasts and settings.
    /// </summary>
    public ViewModelMain MainVM { get; init; }
    /// <summary>
    /// User information copied from the main view model's AppConfig at construction.
    /// </summary>
    public UserItemInfo UserInfo { get; set; }

    /// <summary>
    /// Backing field of the column filter list that the column selector and the Excel export share.
    /// </summary>
    private ItemsControlViewModel<object, DataColumnItem> _dataGridColumnFilterListVM;
    /// <summary>
    /// 컬럼 선택기 설정을 위한 리스트
    /// </summary>
    public ItemsControlViewModel<object, DataColumnItem> DataGridColumnFilterListVM
    {
        get { return _dataGridColumnFilterListVM; }
        set { SetProperty(ref _dataGridColumnFilterListVM, value); }
    }

    /// <summary>
    /// 체크된 그리드컬럼(Type) 목록
    /// </summary>
    private IEnumerable<DataColumnType> _checkedDataGridColumnTypeList;
    /// <summary>
    /// Column types checked in the column selector. The ItemCheckedChanged handler in
    /// CreateDataGridColumnFilterListViewModel rebuilds it on each check change.
    /// </summary>
    public IEnumerable<DataColumnType> CheckedDataGridColumnTypeList
    {
        get { return _checkedDataGridColumnTypeList; }
        set { SetProperty(ref _checkedDataGridColumnTypeList, value); }
    }


    private string _description = "AS요청 처리현황(AS접수 승인목록, 처리현황 확인)";
    /// <summary>
    /// Description text of the board.
    /// </summary>
    public string Description
    {
        get { return _description; }
        set { SetProperty(ref _description, value); }
    }

    private NoticeBoardByAsRequestManagementQueryParameterDtoViewModel _queryParameterVM;
    /// <summary>
    /// Query conditions of the board. QueryAsync, the Excel export and the meter history command
    /// read them, and ItemsLoaded replaces its ToggleFilterVM.
    /// </summary>
    public NoticeBoardByAsRequestManagementQueryParameterDtoViewModel QueryParameterVM
    {
        get { return _queryParameterVM; }
        set { SetProperty(ref _queryParameterVM, value); }
    }

    private ColumnSelectorViewModel _columnSelectorVM;
    /// <summary>
    /// Column selector bound to the view; it holds the same list as DataGridColumnFilterListVM.
    /// </summary>
    public ColumnSelectorViewModel ColumnSelectorVM
    {
        get { return _columnSelectorVM; }
        set { SetProperty(ref _columnSelectorVM, value); }
    }

    private bool _columnSelectorVisible;
    /// <summary>
    /// Whether the column selector is shown; OnSelectColumn flips it.
    /// </summary>
    public bool ColumnSelectorVisible
    {
        get { return _columnSelectorVisible; }
        set { SetProperty(ref _columnSelectorVisible, value); }
    }

    private bool _showBookMarkGroupPopup;
    /// <summary>
    /// True while at least one row waits to be added to the interest group; the
    /// SuyonggaInfoListToBookmarkAdd setter keeps it in step.
    /// </summary>
    public bool ShowBookMarkGroupPopup
    {
        get { return _showBookMarkGroupPopup; }
        set { SetProperty(ref _showBookMarkGroupPopup, value); }
    }

    private bool _hasOnlyRemoveItems;
    /// <summary>
    /// True when there are rows waiting for removal and none waiting to be added. This selects the
    /// direct delete path in OnApplyInterestSuyongga.
    /// </summary>
    public bool HasOnlyRemoveItems
    {
        get { return _hasOnlyRemoveItems; }
        set { SetProperty(ref _hasOnlyRemoveItems, value); }
    }

    /// <summary>
    /// 관심 수용가 등록대상 (다중) 리스트
    /// </summary>
    private IEnumerable<SuyonggaTotalInfoDtoViewModel> _suyonggaInfoListToBookmarkAdd;
    /// <summary>
    /// SetProperty returns true only when the reference changes. BookMarkStatusChanged assigns a
    /// new Where query each time, so the popup flag is recomputed on each bookmark change; a null
    /// or empty list hides it.
    /// </summary>
    public IEnumerable<SuyonggaTotalInfoDtoViewModel> SuyonggaInfoListToBookmarkAdd
    {
        get { return _suyonggaInfoListToBookmarkAdd; }
        set
        {
            if (SetProperty(ref _suyonggaInfoListToBookmarkAdd, value))
            {
                if (_suyonggaInfoListToBookmarkAdd.IsNullOrEmpty() == true)
                {
                    ShowBookMarkGroupPopup = false;
                }
                else
                {
                    ShowBookMarkGroupPopup = true;
                }
            }
        }
    }

    private IEnumerable<SuyonggaTotalInfoDtoViewModel> _suyonggaInfoListToBookmarkRemove;
    /// <summary>
    /// Reads ShowBookMarkGroupPopup, so it must be set after SuyonggaInfoListToBookmarkAdd. For
    /// example, no adds and two removals give false for the popup and true here; one add and two
    /// removals give true for the popup and false here.
    /// </summary>
    public IEnumerable<SuyonggaTotalInfoDtoViewModel> SuyonggaInfoListToBookmarkRemove
    {
        get { return _suyonggaInfoListToBookmarkRemove; }
        set
        {
            if (SetProperty(ref _suyonggaInfoListToBookmarkRemove, value))
            {
                if (_suyonggaInfoListToBookmarkRemove.IsNullOrEmpty() == true)
                {
                    HasOnlyRemoveItems = false;
                }
                else
                {
                    HasOnlyRemoveItems = !ShowBookMarkGroupPopup;
                }
            }
        }
    }

    /// <summary>
    /// 엑셀출력버튼 상태값 ( 리스트 조회방식일때는 True 아닐때는 처리중)
    /// </summary>
    private bool _isExcelExportEnabled = true;
    /// <summary>
    /// Enable state of the Excel export button.
    /// </summary>
    public bool IsExcelExportEnabled
    {
        get { return _isExcelExportEnabled; }
        set { SetProperty(ref _isExcelExportEnabled, value); }
    }

    private bool _isShowMemoEnabled;
    /// <summary>
    /// Enable state of the memo view button; the constructor turns it on.
    /// </summary>
    public bool IsShowMemoEnabled
    {
        get { return _isShowMemoEnabled; }
        set { SetProperty(ref _isShowMemoEnabled, value); }
    }
    private bool _isRegisterMemoEnabled;
    /// <summary>
    /// Enable state of memo registration; the constructor turns it on.
    /// </summary>
    public bool IsRegisterMemoEnabled
    {
        get { return _isRegisterMemoEnabled; }
        set { SetProperty(ref _isRegisterMemoEnabled, value); }
    }

    private bool _isRegisterASEnabled;
    /// <summary>
    /// Enable state of AS registration; the constructor turns it on.
    /// </summary>
    public bool IsRegisterASEnabled
    {
        get { return _isRegisterASEnabled; }
        set { SetProperty(ref _isRegisterASEnabled, value); }
    }
    private bool _isInstallDoneManagementEnabled;
    /// <summary>
    /// Enable flag bound by the view; this class never sets it, so it stays false.
    /// </summary>
    public bool IsInstallDoneManagementEnabled
    {
        get { return _isInstallDoneManagementEnabled; }
        set { SetProperty(ref _isInstallDoneManagementEnabled, value); }
    }
    private bool _isInstallChangeManagementEnabled;
    /// <summary>
    /// Enable flag bound by the view; this class never sets it, so it stays false.
    /// </summary>
    public bool IsInstallChangeManagementEnabled
    {
        get { return _isInstallChangeManagementEnabled; }
        set { SetProperty(ref _isInstallChangeManagementEnabled, value); }
    }

    private bool _isRemoteUnitDumpAsNotAvailableEnabled;
    /// <summary>
    /// Enable flag bound by the view; this class never sets it, so it stays false.
    /// </summary>
    public bool IsRemoteUnitDumpAsNotAvailableEnabled
    {
        get { return _isRemoteUnitDumpAsNotAvailableEnabled; }
        set { SetProperty(ref _isRemoteUnitDumpAsNotAvailableEnabled, value); }
    }
    private bool _isRemoteUnitDumpAsLostEnabled;
    /// <summary>
    /// Enable flag bound by the view; this class never sets it, so it stays false.
    /// </summary>
    public bool IsRemoteUnitDumpAsLostEnabled
    {
        get { return _isRemoteUnitDumpAsLostEnabled; }
        set { SetProperty(ref _isRemoteUnitDumpAsLostEnabled, value); }
    }
    private bool _isRemoteUnitInstallCancelRetrieveEnabled;
    /// <summary>
    /// Enable flag bound by the view; this class never sets it, so it stays false.
    /// </summary>
    public bool IsRemoteUnitInstallCancelRetrieveEnabled
    {
        get { return _isRemoteUnitInstallCancelRetrieveEnabled; }
        set { SetProperty(ref _isRemoteUnitInstallCancelRetrieveEnabled, value); }
    }



    /// <summary>
    /// 수용가 리스트
    /// </summary>
    private ItemsControlViewModel<NoticeBoardByAsRequestManagementQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel> _suyonggaTotalInfoListVM;
    /// <summary>
    /// Paged list of customer rows that every row command and event handler of this class works on.
    /// </summary>
    public ItemsControlViewModel<NoticeBoardByAsRequestManagementQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel> SuyonggaTotalInfoListVM
    {
        get { return _suyonggaTotalInfoListVM; }
        set
        {
            SetProperty(ref _suyonggaTotalInfoListVM, value);
        }
    }

    private SuyonggaTotalInfoDtoViewModel _selectedSuyongga;
    /// <summary>
    /// When the list holds exactly one item, the getter returns the first raw item and stores it,
    /// whatever the grid selection is. The setter passes a changed value on to the main window's
    /// sub panel.
    /// </summary>
    public SuyonggaTotalInfoDtoViewModel SelectedSuyongga
    {
        get
        {
            if (HasSingleSuyongga == true)
            {
                _selectedSuyongga = SuyonggaTotalInfoListVM.RawItems.First();
            }
            return _selectedSuyongga;
        }
        set
        {
            if (SetProperty(ref _selectedSuyongga, value) == true)
            {
                this.MainVM.MainWindowSubPanelVM.SuyonggaTotalInfo = _selectedSuyongga;
            }
        }
    }

    /// <summary>
    /// Recomputed on each read from the list's Items count; the backing field only keeps the last
    /// result.
    /// </summary>
    private bool _hasSingleSuyongga;
    public bool HasSingleSuyongga
    {
        get
        {
            _hasSingleSuyongga = SuyonggaTotalInfoListVM.Items.Count == 1;
            return _hasSingleSuyongga;
        }
    }

    public bool HasNoSuyongga
    {
        // True when the list's Items collection is empty.
        get { return SuyonggaTotalInfoListVM.Items.Count <= 0; }
    }


    /// <summary>
    /// 검색 이벤트핸들러에 의해 처리된 Last 쿼리조건을 보관하기  의한 이벤트 실행시 + 요청한 쪽의 Last 쿼리조건으로 갱신
    /// </summary>
    private PaginationQueryItemViewModel<NoticeBoardByAsRequestManagementQueryParameterDtoViewModel> _lastPageQueryParam;
    /// <summary>
    /// The page query that was run last. QueryAsync sets it before the list runs a query, and
    /// ItemsLoaded replaces it with the list's own parameter after each load, so later paging or
    /// sorting reuses the same conditions.
    /// </summary>
    public PaginationQueryItemViewModel<NoticeBoardByAsRequestManagementQueryParameterDtoViewModel> LastPageQueryParam
    {
        get { return _lastPageQueryParam; }
        set { SetProperty(ref _lastPageQueryParam, value); }
    }

    /// <summary>
    /// Rows collected for Excel export, one dictionary of column name and text per row.
    /// OnExcelExport replaces the list at the start of each export.
    /// </summary>
    private List<Dictionary<string, string>> _dics = new List<Dictionary<string, string>>();
    public List<Dictionary<string, string>> dics
    {
        get { return _dics; }
        set { SetProperty(ref _dics, value); }
    }

    #endregion << 프로퍼티 >>;

    #region << 커맨드 >>

    /// <summary>
    /// Command that shows or hides the column selector; it is built lazily on first read.
    /// </summary>
    private RelayCommand<object> _selectColumnCommand;
    /// <summary>
    /// 컬럼선택기 토글
    /// </summary>
    public ICommand SelectColumnCommand
    {
        get
        {
            return _selectColumnCommand
                ??= new RelayCommand<object>(OnSelectColumn, CanSelectColumn);
        }
    }

    /// <summary>
    /// Always allows the column selector toggle.
    /// </summary>
    private bool CanSelectColumn(object obj)
    {
        return true;
    }

    /// <summary>
    /// Flips ColumnSelectorVisible and logs the old state.
    /// </summary>
    private void OnSelectColumn(object obj)
    {
        try
        {
            if (!this.CanSelectColumn(obj))
                return;
            LogUtil.AddLog($"{Res.common_SelectColumn}: obj={obj}");
            LogUtil.AddLog($"ColumnSelectorVisible={ColumnSelectorVisible}");
            ColumnSelectorVisible = !ColumnSelectorVisible;
            var v1 = ColumnSelectorVM.DataGridColumnFilterListVM;

        }
        catch (Exception ex)
        {
            LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);
        }
    }


    /// <summary>
    /// Command that applies pending interest group changes.
    /// </summary>
    private RelayCommand<object> _applyInterestSuyonggaCommand;
    /// <summary>
    /// 관심수용가 적용
    /// </summary>
    public ICommand ApplyInterestSuyonggaCommand
    {
        get
        {
            return _applyInterestSuyonggaCommand
                ??= new RelayCommand<object>(OnApplyInterestSuyongga, CanApplyInterestSuyongga);
        }
    }

    /// <summary>
    /// Enabled only while IsDirty is true. LoadAsync and BookMarkStatusChanged call
    /// NotifyCanExecuteChanged so the button follows that flag.
    /// </summary>
    private bool CanApplyInterestSuyongga(object obj)
    {
        if (IsDirty == true)
            return true;
        return false;
    }

    /// <summary>
    /// Two paths. When only removals are pending, it deletes them at once through MainVM and asks
    /// other menus to reload. When additions are pending, it opens the interest group menu with the
    /// additions and removals together. If neither flag is set, nothing happens.
    /// </summary>
    private async void OnApplyInterestSuyongga(object obj)
    {
        try
        {
            if (!this.CanApplyInterestSuyongga(obj))
                return;
            LogUtil.AddLog($"{Res.common_ApplyFavoriteSuyongga}: obj={obj}");
            // Set inside the progress action and shown from there on the UI thread.
            string errorLog = null;
            if (HasOnlyRemoveItems == true)
            {
                LogUtil.AddLog($"BookMark Remove Process...: Target Items = {SuyonggaInfoListToBookmarkRemove.Count()}", LogType.DEBUG);
                // The removal runs inside the base class's progress action, with the bookmark text
                // as its message.
                await this.RunActionInProgressAsync(async progress =>
                {
                    LogUtil.AddLog($"RunActionInProgressAsync:  (ThreadId: {Thread.CurrentThread.ManagedThreadId} / IsBackground: {Thread.CurrentThread.IsBackground})", LogType.DEBUG);
                    progress?.Report($"{Res.common_Delete}: {Res.common_Begin}");
                    // Sends all rows of the removal list in one call with SetType.DELETE; the
                    // result carries success and failure lists.
                    DataQueryResult<SetResponseBaseDTO<SuyonggaTotalInfoDtoViewModel>> dqr = await this.MainVM.FundamentalDataSaveInterestGroupItem(this.SuyonggaInfoListToBookmarkRemove, SetType.DELETE, true, true);
                    RunResult runResult = dqr.QueryResult;
                    if (runResult.IsSuccess)
                    {
                        var successList = dqr.ResultData.SuccessList;
                        var failList = dqr.ResultData.FailList;
                        LogUtil.AddLog($"successList={successList.Count()} / failList={failList.Count()}");
                        // A partial failure only alerts; the reload message is sent anyway, so the
                        // screens show what the server kept.
                        if (failList.Any())
                        {
                            BeginInvoke(() => DialogManager.Alert(Overlay, $"일부 수용가 처리 실패\r\n- 성공: {successList.Count()} / 실패: {failList.Count()}"));
                        }

                        // Reload the current menu, the last accessed menu, this board and the
                        // image popup. A missing menu item becomes MenuType.NONE, and Distinct
                        // keeps each target to one reload.
                        DataReloadRequestMessageWithTarget<MenuType> reload_msg = new DataReloadRequestMessageWithTarget<MenuType>(new List<MenuType> { this.MainVM.CurrentTotalMenuItem?.MenuID ?? MenuType.NONE, this.MainVM.LastAccessMenuItem?.MenuID ?? MenuType.NONE, MenuType.유지관리종합정보_AS요청게시판, MenuType.관심그룹 }.Distinct().ToList(), MenuType.유지관리종합정보_AS요청게시판);
                        // Sent only when the call succeeded.
                        MessagingService.SendMessage(reload_msg);
                    }
                    else
                    {
                        // Builds the alert text from the query's error log, the result code with
                        // its display form and the reason.
                        errorLog = $"{dqr.ErrorLog}\r\n- {runResult.ResultCode}({Res.common_ErrorCode}: {runResult.ResultErrorCodeDisplay})\r\n- {runResult.Reason}";
                        LogUtil.AddLog(errorLog, LogType.ERROR);
                        BeginInvoke(() =>
                        {
                            DialogManager.Alert(this.Overlay, errorLog);
                        });
                    }
                    progress?.Report($"{Res.common_Delete}: {Res.common_End}");
                }, message: Res.common_BookmarkSuyongga);
                // Ends here, so the add path below is not also taken.
                return;
            }

            if (ShowBookMarkGroupPopup == true)
            {
                // Union drops duplicates by default equality, so two additions and one removal
                // give three targets, and a row found in both lists is sent once.
                IEnumerable<SuyonggaTotalInfoDtoViewModel> bookmarkTargetItems = this.SuyonggaInfoListToBookmarkAdd.Union(this.SuyonggaInfoListToBookmarkRemove);

                // The exception goes to the catch of this method, which only logs it; no menu
                // opens.
                if (bookmarkTargetItems.Count() <= 0)
                {
                    throw new TargetParameterCountException("bookmarkTargetItems count is 0");
                }
                LogUtil.AddLog($"BookMark Add/Remove Process...: Target Items = {bookmarkTargetItems.Count()}", LogType.DEBUG);

                // Opens the interest group menu with this board as the source menu and the
                // combined rows as its parameter; the further arguments are passed as null or
                // false.
                MainVM.RequestMenu(MenuType.관심그룹, null, false, null, MenuType.유지관리종합정보_AS요청게시판, bookmarkTargetItems);
            }

        }
        catch (Exception ex)
        {
            LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);
        }
    }


    /// <summary>
    /// Command that opens the memo detail of one customer.
    /// </summary>
    private RelayCommand<object> _showMemoCommand;
    /// <summary>
    /// 수용가 메모 팝업 요청 명령
    /// </summary>
    public ICommand ShowMemoCommand
    {
        get
        {
            return _showMemoCommand
                ??= new RelayCommand<object>(OnShowMemo, CanShowMemo);
        }
    }

    /// <summary>
    /// Accepts either a non-empty row sequence or a single row; anything else disables the command.
    /// </summary>
    private bool CanShowMemo(object obj)
    {
        if (obj is IEnumerable<SuyonggaTotalInfoDtoViewModel> { } items && !items.IsNullOrEmpty())
        {
            return true;
        }
        if (obj is SuyonggaTotalInfoDtoViewModel item)
        {
            return true;
        }
        return false;
    }

    /// <summary>
    /// For a sequence, the rows passed in only enable the command and the checked rows of the list
    /// are used, and exactly one must be checked. For a single row, that row is used. Either way
    /// the memo detail opens only when the row's memo is valid; otherwise a toast says no memo is
    /// registered.
    /// </summary>
    private async void OnShowMemo(object obj)
    {
        try
        {
            if (!this.CanShowMemo(obj))
                return;
            LogUtil.AddLog($"{Res.common_MemoShow}: obj={obj}");

            if (obj is IEnumerable<SuyonggaTotalInfoDtoViewModel> { } items && !items.IsNullOrEmpty())
            {
                // Zero checked rows shows the no-selection toast, and more than one shows the
                // single-item toast.
                if (SuyonggaTotalInfoListVM.CheckedRawItems.IsNullOrEmpty() == true)
                {
                    this.MainVM.ToastAsync($"{Res.common_NoSelectedItems}");
                    return;
                }

                if (SuyonggaTotalInfoListVM.CheckedRawItems.Count() > 1)
                {
                    this.MainVM.ToastAsync($"{Res.common_SelectSingleItemOnly}");
                    return;
                }
                var checkedWork = SuyonggaTotalInfoListVM.CheckedRawItems.FirstOrDefault();

                if (checkedWork.SuyonggaInfo.SuyonggaMemo.IsValidSuyonggaMemo)
                    await this.Overlay.RequestMenu(MenuType.수용가메모게시판_상세보기, loadParam: checkedWork);
                else
                {
                    this.MainVM.ToastAsync("등록된 메모가 없습니다!");
                }
                return;
            }
            // A single row from the list opens its memo directly, without looking at the checked
            // rows.
            if (obj is SuyonggaTotalInfoDtoViewModel targetItem)
            {
                if (targetItem.SuyonggaInfo.SuyonggaMemo.IsValidSuyonggaMemo)
                    await this.Overlay.RequestMenu(MenuType.수용가메모게시판_상세보기, loadParam: targetItem);
                else
                {
                    this.MainVM.ToastAsync("등록된 메모가 없습니다!");
                }
                return;
            }

            this.MainVM.ToastAsync($"{Res.common_NoSelectedItems}");

        }
        catch (Exception ex)
        {
            LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);
        }
    }




    /// <summary>
    /// Command that exports the board to an Excel file, given to the query parameter view model in
    /// the constructor.
    /// </summary>
    private RelayCommand<object> _excelExportCommand;
    /// <summary>
    /// 엑셀출력
    /// </summary>
    public ICommand ExcelExportCommand
    {
        get
        {
            return _excelExportCommand
                ??= new RelayCommand<object>(OnExcelExport, CanExcelExport);
        }
    }

    /// <summary>
    /// Always allows export; the empty list case is handled inside OnExcelExport.
    /// </summary>
    private bool CanExcelExport(object obj)
    {
        return true;
    }

    /// <summary>
    /// Exports either the rows now loaded in the list or every page fetched again from the server.
    /// Both paths ask for a file path first and stop if the dialog returns an empty path.
    /// </summary>
    private async void OnExcelExport(object obj)
    {
        try
        {
            if (!this.CanExcelExport(obj))
                return;

            // With no loaded rows a toast is shown and no dialog opens.
            if (SuyonggaTotalInfoListVM.Items.Count == 0)
            {
                this.MainVM.ToastAsync("조회된 이력정보가 없습니다.");
                return;
            }

            LogUtil.AddLog($"{Res.common_Excel} 내보내기: obj={obj}");
            // A fresh list, so rows from an earlier export are not written again.
            dics = new List<Dictionary<string, string>>();
            // Button order is current, all, cancel. In the code, OK exports the loaded page and
            // Apply exports every page. Any other answer, including the third button, exports
            // nothing.
            var answer = DialogManager.ConfirmAlt(this.Overlay, NorveVio.Localization.Res.app_ExcelExportTypeQuestion,
                                                                      isDefault: false, altButtonTextList: new List<string> { "현재", "전체", "취소" },
                                                                      iconType: MessageBoxIconType.INFO);

            if (answer == DialogReturnType.OK)
            {
                // The suggested file name marks the current export; an empty path means the dialog
                // was cancelled.
                String filepath = UtilExcel.OpenExcelSaveDialog("유지관리종합정보_AS요청게시판_현재");
                if (string.IsNullOrEmpty(filepath))
                    return;

                // Runs inside the main view model's progress action, which reports begin and end.
                await this.MainVM.RunActionInProgressAsync(async (progress) =>
                {

                    LogUtil.AddLog($"RunActionInProgressAsync:  (ThreadId: {Thread.CurrentThread.ManagedThreadId} / IsBackground: {Thread.CurrentThread.IsBackground})", LogType.DEBUG);

                    progress?.Report($"{Res.common_Excel}: {Res.common_Begin}");
                    //Data Body 추가
                    await Task.Run(() =>
                    {
                        // Row conversion runs through Task.Run, reading the list's Items from a
                        // thread pool thread.
                        foreach (var row in SuyonggaTotalInfoListVM.Items.Select(c => c.Payload))
                        {
                            Dictionary<string, string> dic = new Dictionary<string, string>();
                            // Each checked column gives one entry through CheckColumnByDic, whose
                            // first result is taken. FixColumnAdd then adds the columns that this
                            // board always exports.
                            if (ColumnSelectorVM != null)
                                dic.AddRange(ColumnSelectorVM.DataGridColumnFilterListVM.CheckedItems.Select(i => ExcelConvertManager.CheckColumnByDic(i.Payload, row).FirstOrDefault()).ToList());
                            ExcelConvertManager.FixColumnAdd(MenuType.유지관리종합정보_AS요청게시판, dic, row);
                            dics.Add(dic);
                        }
                    });

                    // Sorts the rows descending by the text of the second entry of each dictionary
                    // in its enumeration order, as a string comparison. Every row must therefore
                    // hold at least two entries, or the index throws.
                    DataTable dt = UtilExcel.ConvertToDataTable(dics.OrderByDescending(c => c.ToList()[1].Value).ToList());

                    // Header entry with the query period, start and end of the current filter item
                    // in yyyy-MM-dd format joined by a dash.
                    Dictionary<string, string> dic1 = new Dictionary<string, string>();
                    dic1.Add("조회기간", QueryParameterVM.QueryFilterVM.CurrentQueryFilterItem.StartDate.ToString("yyyy-MM-dd") + "-" + QueryParameterVM.QueryFilterVM.CurrentQueryFilterItem.EndDate.ToString("yyyy-MM-dd"));
                    UtilExcel.PagingExcelExport(filepath, "유지관리종합정보_AS요청게시판", dic1, dt);

                    progress?.Report($"{Res.common_Excel}: {Res.common_End}");
                });
            }
            //전체 선택
            else if (answer == DialogReturnType.APPLY)
            {
                String filepath = UtilExcel.OpenExcelSaveDialog("유지관리종합정보_AS요청게시판_전체");
                if (string.IsNullOrEmpty(filepath))
                    return;

                await this.MainVM.RunActionInProgressAsync(async (progress) =>
                {

                    LogUtil.AddLog($"RunActionInProgressAsync:  (ThreadId: {Thread.CurrentThread.ManagedThreadId} / IsBackground: {Thread.CurrentThread.IsBackground})", LogType.DEBUG);

                    progress?.Report($"{Res.common_Begin}");
                    // Number of 500-row pages, rounded up: 1234 rows give 1234 / 500.0 = 2.468, so
                    // three pages. With zero rows the loop below never runs and only the header
                    // and an empty table are written.
                    int totalpage = (int)Math.Ceiling(SuyonggaTotalInfoListVM.TotalItemsCount / 500.0);

                    foreach (int i in Enumerable.Range(1, totalpage))
                    {
                        // Asks for page i with 500 rows under the same query parameters as the
                        // screen, so the file holds what the filter on screen selects.
                        PaginationQueryItemViewModel<NoticeBoardByAsRequestManagementQueryParameterDtoViewModel> queryParam = new PaginationQueryItemViewModel<NoticeBoardByAsRequestManagementQueryParameterDtoViewModel>(PageMoveType.DesignatedPage, 0, i, 500, QueryParameterVM) { AsAsync = true };
                        progress?.Report($"엑셀 출력자료 조회중 {i}/{totalpage}");

                        // Pages are fetched one after another, each awaited before the next.
                        DataQueryResult<PaginationQueryResultItemViewModel<SuyonggaTotalInfoDtoViewModel>> dqr = await this.MainVM.DataQueryMaintenanceManagementNoticeBoardByASRequestManagement(queryParam);
                        // A page that fails stops the export with an alert, and no file is
                        // written.
                        if (dqr.QueryResult.IsSuccess)
                        {
                            IEnumerable<SuyonggaTotalInfoDtoViewModel> result = dqr.ResultData.Items;
                            LogUtil.AddLog("End Excel Export 서버조회종료 / 가공시작: " + DateTime.Now.ToString("HH:mm:ss") + ")", LogType.ERROR);
                            // An empty page adds no rows but does not stop the loop.
                            if (!result.IsNullOrEmpty())
                            {
                                await Task.Run(() =>
                                {
                                    foreach (var row in result)
                                    {
                                        Dictionary<string, string> dic = new Dictionary<string, string>();
                                        if (ColumnSelectorVM != null)
                                            dic.AddRange(ColumnSelectorVM.DataGridColumnFilterListVM.CheckedItems.Select(i => ExcelConvertManager.CheckColumnByDic(i.Payload, row).FirstOrDefault()).ToList());
                                        ExcelConvertManager.FixColumnAdd(MenuType.유지관리종합정보_AS요청게시판, dic, row);
                                        dics.Add(dic);
                                    }
                                });
                            }
                        }
                        else
                        {
                            string errorLog = $"{dqr.ErrorLog}\r\n- {dqr.QueryResult.ResultCode}({Res.common_ErrorCode}: {dqr.QueryResult.ResultErrorCodeDisplay})\r\n- {dqr.QueryResult.Reason}";
                            LogUtil.AddLog(errorLog, LogType.ERROR);
                            BeginInvoke(() => DialogManager.Alert(this.Overlay, $"엑셀 출력자료 조회 실패 {i}/{totalpage}\r\n{errorLog}"));
                            return;
                        }

                        // Waits 100 ms between page requests.
                        await Task.Delay(100);
                    }

                    progress?.Report("엑셀파일로 저장중...");
                    await Task.Delay(10);


                    // Unlike the current-page export, the rows are not sorted here and stay in
                    // page order.
                    DataTable dt = await UtilExcel.ConvertToDataTableAsync(dics);
                    Dictionary<string, string> dic = new Dictionary<string, string>();
                    // Same query period header as the current-page export.
                    dic.Add("조회기간", QueryParameterVM.QueryFilterVM.CurrentQueryFilterItem.StartDate.ToString("yyyy-MM-dd") + "-" + QueryParameterVM.QueryFilterVM.CurrentQueryFilterItem.EndDate.ToString("yyyy-MM-dd"));
                    await UtilExcel.AllRowExcelExport(dt, filepath, "유지관리종합정보_AS요청게시판", dic, 10000);
                });
            }

        }
        catch (Exception ex)
        {
            LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);
        }
    }


    /// <summary>
    /// Command that runs the board query with the current query parameters.
    /// </summary>
    private RelayCommand<object> _queryCommand;
    public ICommand QueryCommand
    {
        get
        {
            return _queryCommand ??= new RelayCommand<object>(OnQuery, CanQuery);
        }
    }

    /// <summary>
    /// Always allows querying.
    /// </summary>
    private bool CanQuery(object obj)
    {
        return true;
    }

    /// <summary>
    /// Runs QueryAsync with the board's own QueryParameterVM and logs any exception.
    /// </summary>
    private async void OnQuery(object obj)
    {
        try
        {
            if (!CanQuery(obj))
                return;

            LogUtil.AddLog($"조회: obj={obj}");


            await QueryAsync(QueryParameterVM);
        }
        catch (Exception ex)
        {
            LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);
        }
    }

    /// <summary>
    /// Command that opens project re-registration for customers whose AS cannot be processed.
    /// </summary>
    private RelayCommand<object> _suyonggaRegisterManagementLinkCommand;
    /// <summary>
    /// 수용가 등록관리 바로가기 커맨드
    /// </summary>
    public ICommand SuyonggaRegisterManagementLinkCommand
    {
        get
        {
            return _suyonggaRegisterManagementLinkCommand
                ??= new RelayCommand<object>(OnSuyonggaRegisterManagementLink, CanSuyonggaRegisterManagementLink);
        }
    }

    /// <summary>
    /// Enabled only for a non-empty row sequence.
    /// </summary>
    private bool CanSuyonggaRegisterManagementLink(object obj)
    {
        if (obj is IEnumerable<SuyonggaTotalInfoDtoViewModel> { } items && !items.IsNullOrEmpty())
        {
            return true;
        }
        return false;
    }

    /// <summary>
    /// Keeps rows that have customer info and the AS_UNPROCESSABLE alarm status, removes duplicates
    /// by customer number, asks for confirmation and opens the new registration menu with those
    /// rows. Five selected rows, three unprocessable, two of them sharing one number, give a dialog
    /// with 5 and 2.
    /// </summary>
    private async void OnSuyonggaRegisterManagementLink(object obj)
    {
        try
        {
            if (!this.CanSuyonggaRegisterManagementLink(obj))
                return;

            LogUtil.AddLog($"사업 재등록 - 수용가등록관리 링크: obj={obj}");

            if (obj is IEnumerable<SuyonggaTotalInfoDtoViewModel> { } items)
            {
                if (items.IsNullOrEmpty())
                {
                    this.MainVM.ToastAsync($"{Res.common_NoSelectedItems}");
                    return;
                }
                // No unprocessable rows gives a toast and nothing opens.
                var canRegisterItems = items.Where(i => i.SuyonggaInfo != null && i.TargetAlarmStatus == TargetAlarmStatus.AS_UNPROCESSABLE);
                if (canRegisterItems.IsNullOrEmpty())
                {
                    this.MainVM.ToastAsync($"AS 처리 불가 수용가가 없습니다!");
                    return;
                }
                canRegisterItems = canRegisterItems.DistinctBy(i => i.SuyonggaInfo.SuyonggaNumber);
                int itemCnt = items.Count();
                int cannotRegisterItemCnt = canRegisterItems.Count();
                // Only a YES answer goes on; any other answer, or null, ends the command.
                DialogReturnType? answer = DialogManager.Confirm(this.Overlay, $"선택 수용가 {itemCnt:N0}전 중, \r\nAS 처리 불가 수용가 {cannotRegisterItemCnt:N0}전(중복 제거) 대상\r\n사업 재등록 진행 {Res.common_ProceedAsk}", iconType: MessageBoxIconType.INFO);
                if (answer != DialogReturnType.YES)
                    return;

                // Registration parameters for re-registering by customer, limited to smart meter
                // unit types and leaving out disposed faucets.
                SuyonggaRegisterManagementByProjectQueryParameterDtoViewModel regManagementVM = new SuyonggaRegisterManagementByProjectQueryParameterDtoViewModel(this)
                {
                    BySuyongga = true,
                    IsProjectReRegister = true,
                    IsSmartMeterUnitTypeOnlyBySuyongga = true,
                    IsExcludeDisposedFaucetBySuyongga = true
                };
                // Picks the first target project, or null when the list is empty.
                regManagementVM.QueryFilterBySuyonggaVM.SelectedTargetProject = regManagementVM.QueryFilterBySuyonggaVM.TargetProjectList.FirstOrDefault();
                // Passes the filtered, de-duplicated query; it is evaluated when the registration
                // menu reads it.
                regManagementVM.SuyonggaTotalInfoList = canRegisterItems;
                await this.Overlay.RequestMenu(MenuType.사업별수용가등록관리_신규등록, loadParam: regManagementVM);
                return;
            }
            this.MainVM.ToastAsync($"{Res.common_NoSelectedItems}");

        }
        catch (Exception ex)
        {
            LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);
        }
    }

    /// <summary>
    /// Command that opens meter work registration for meter AS requests.
    /// </summary>
    private RelayCommand<object> _meterUnitWorkRegisterManagementLinkCommand;
    /// <summary>
    /// 계량기 등록관리 바로가기 커맨드
    /// </summary>
    public ICommand MeterUnitWorkRegisterManagementLinkCommand
    {
        get
        {
            return _meterUnitWorkRegisterManagementLinkCommand
                ??= new RelayCommand<object>(OnMeterUnitWorkRegisterManagementLink, CanMeterUnitWorkRegisterManagementLink);
        }
    }

    /// <summary>
    /// Enabled only for a non-empty row sequence.
    /// </summary>
    private bool CanMeterUnitWorkRegisterManagementLink(object obj)
    {
        if (obj is IEnumerable<SuyonggaTotalInfoDtoViewModel> { } items && !items.IsNullOrEmpty())
        {
            return true;
        }
        return false;
    }

    /// <summary>
    /// Keeps rows whose AS type is not a remote unit, then those in the waiting, in-progress or
    /// unprocessable status, removes duplicates by customer number, asks for confirmation and opens
    /// the meter work registration menu. Each failed filter step ends with its own toast.
    /// </summary>
    private async void OnMeterUnitWorkRegisterManagementLink(object obj)
    {
        try
        {
            if (!this.CanMeterUnitWorkRegisterManagementLink(obj))
                return;

            LogUtil.AddLog($"계량기 작업 등록 - 계량기 작업 등록관리 링크: obj={obj}");

            if (obj is IEnumerable<SuyonggaTotalInfoDtoViewModel> { } items)
            {
                if (items.IsNullOrEmpty())
                {
                    this.MainVM.ToastAsync($"{Res.common_NoSelectedItems}");
                    return;
                }

                // A missing AS item or AS type makes the chain null, and null is not equal to
                // false, so such rows are dropped. Rows that pass therefore have a non-null
                // AfterServiceItem for the status filter below.
                var canRegisterItems = items.Where(i => i.SuyonggaInfo != null && i.AfterServiceItem?.AsTypeCodeInfo?.IsAsReqTypeRemoteUnit == false);
                if (canRegisterItems.IsNullOrEmpty())
                {
                    this.MainVM.ToastAsync($"계량기 AS요청 대상 수용가가 없습니다!");
                    return;
                }

                // Keeps only the three statuses listed; every other AS status is left out.
                canRegisterItems = canRegisterItems.Where(i => i.AfterServiceItem.AsStatus == AsStatus.대기 || i.AfterServiceItem.AsStatus == AsStatus.처리중 || i.AfterServiceItem.AsStatus == AsStatus.처리불가);
                if (canRegisterItems.IsNullOrEmpty())
                {
                    this.MainVM.ToastAsync($"계량기 AS요청 중 대기, 처리중, 처리불가 대상 수용가가 없습니다!");
                    return;
                }
                canRegisterItems = canRegisterItems.DistinctBy(i => i.SuyonggaInfo.SuyonggaNumber);
                int itemCnt = items.Count();
                int cannotRegisterItemCnt = canRegisterItems.Count();



                // Only a YES answer goes on to the registration menu.
                DialogReturnType? answer = DialogManager.Confirm(this.Overlay, $"계량기 AS요청 항목 {itemCnt:N0}건 중, \r\n대기, 처리중, 처리불가 수용가 {cannotRegisterItemCnt:N0}전(중복 제거) 대상\r\n작업 등록 진행 {Res.common_ProceedAsk}", iconType: MessageBoxIconType.INFO);
                if (answer != DialogReturnType.YES)
                    return;

                // Registration parameters for customer-based work registration in re-register
                // mode.
                MeterUnitWorkRegisterManagementQueryParameterDtoViewModel regManagementVM = new MeterUnitWorkRegisterManagementQueryParameterDtoViewModel(this)
                {
                    BySuyongga = true,
                    IsProjectReRegister = true,
                };
                regManagementVM.QueryFilterBySuyonggaVM.SelectedTargetProject = regManagementVM.QueryFilterBySuyonggaVM.TargetProjectList.FirstOrDefault();
                // Passes the filtered, de-duplicated query as the target customers.
                regManagementVM.SuyonggaTotalInfoList = canRegisterItems;
                await this.Overlay.RequestMenu(MenuType.계량기작업등록관리, loadParam: regManagementVM);
                return;
            }
            this.MainVM.ToastAsync($"{Res.common_NoSelectedItems}");
        }
        catch (Exception ex)
        {
            LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);
        }
    }







    /// <summary>
    /// Command that opens the overall information view of one customer.
    /// </summary>
    private RelayCommand<object> _meterHistoryByDayPerSuyonggaCommand;
    public ICommand MeterHistoryByDayPerSuyonggaCommand
    {
        get
        {
            return _meterHistoryByDayPerSuyonggaCommand ??= new RelayCommand<object>(OnMeterHistoryByDayPerSuyongga, CanMeterHistoryByDayPerSuyongga);
        }
    }

    /// <summary>
    /// Enabled only for a non-empty row sequence.
    /// </summary>
    private bool CanMeterHistoryByDayPerSuyongga(object obj)
    {
        if (obj is IEnumerable<SuyonggaTotalInfoDtoViewModel> { } items && !items.IsNullOrEmpty())
        {
            return true;
        }
        return false;
    }

    /// <summary>
    /// The parameter only enables the command; the customer comes from the list's checked rows, and
    /// exactly one must be checked. All raw rows go along as the customer list, with the checked
    /// row as the selection.
    /// </summary>
    private async void OnMeterHistoryByDayPerSuyongga(object obj)
    {
        try
        {
            if (!CanMeterHistoryByDayPerSuyongga(obj))
                return;

            LogUtil.AddLog($"일단위 수용가 검침이력: obj={obj}");
            if (SuyonggaTotalInfoListVM.CheckedRawItems.IsNullOrEmpty() == true)
            {
                this.MainVM.ToastAsync($"{Res.common_NoSelectedItems}");
                return;
            }

            if (SuyonggaTotalInfoListVM.CheckedRawItems.Count() > 1)
            {
                this.MainVM.ToastAsync($"{Res.common_SelectSingleItemOnly}");
                return;
            }


            SuyonggaTotalInfoDtoViewModel checkedSuyongga = SuyonggaTotalInfoListVM.CheckedRawItems.FirstOrDefault();
            OverallBySuyonggaQueryParameterDtoViewModel param = new OverallBySuyonggaQueryParameterDtoViewModel()
            {
                SuyonggaTotalInfoList = this.SuyonggaTotalInfoListVM.RawItems,
                SelectedSuyonggaInfo = checkedSuyongga,
            };
            //사용량 변화추이는 아래 고정
            var mainParam = QueryParameterVM.QueryFilterVM.CurrentQueryFilterItem;
            // The extra filter item is built with the fixed arguments 2020, 2035, 1 and 12, and
            // takes its start and end dates from the board's current filter item.
            param.QueryFilterVM.ExtraInfoDeliveryQueryFilterItem = new QueryFilterBaseDtoViewModel(2020,
                                                                                                  2035,
                                                                                                  1, 12)
            {
                StartDate = mainParam.StartDate,
                EndDate = mainParam.EndDate,
            };
            // Opens the overall information menu with the built parameter.
            await this.Overlay.RequestMenu(MenuType.수용가별종합정보, loadParam: param);

        }
        catch (Exception ex)
        {
            LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);
        }
    }


    /// <summary>
    /// Command that registers or shows the result of one AS request.
    /// </summary>
    private RelayCommand<object> _asResultRegisterCommand;
    public ICommand AsResultRegisterCommand
    {
        get
        {
            return _asResultRegisterCommand ??= new RelayCommand<object>(OnAsResultRegister, CanAsResultRegister);
        }
    }

    /// <summary>
    /// Enabled only for a non-empty row sequence.
    /// </summary>
    private bool CanAsResultRegister(object obj)
    {
        if (obj is IEnumerable<SuyonggaTotalInfoDtoViewModel> { } items && !items.IsNullOrEmpty())
        {
            return true;
        }
        return false;
    }

    /// <summary>
    /// Requires exactly one row. A finished AS request opens the detail view; an open one opens
    /// result registration, or in debug mode the link guide menu.
    /// </summary>
    private async void OnAsResultRegister(object obj)
    {
        try
        {
            if (!CanAsResultRegister(obj))
                return;

            LogUtil.AddLog($"AS결과등록: obj={obj}");

            if (obj is IEnumerable<SuyonggaTotalInfoDtoViewModel> { } items)
            {
                if (items.IsNullOrEmpty())
                {
                    this.MainVM.ToastAsync($"{Res.common_NoSelectedItems}");
                    return;
                }

                // More than one row shows the single-item toast.
                if (items.Count() > 1)
                {
                    this.MainVM.ToastAsync($"{Res.common_SelectSingleItemOnly}");
                    return;
                }
                var checkedSuyongga = items.FirstOrDefault();
                var item = checkedSuyongga?.AfterServiceItem;
                // IsDone decides between viewing and registering.
                if (item.IsDone)
                {
                    AfterServiceItemDetailViewQueryParameterDtoViewModel param = new AfterServiceItemDetailViewQueryParameterDtoViewModel()
                    {
                        TargetSuyonggaInfoList = items,
                    };
                    await this.Overlay.RequestMenu(MenuType.AS요청게시판_상세, loadParam: param);
                    return;
                }
                if (this.IsDebugMode == true)
                {
                    // In debug mode the raw row sequence is passed as the menu parameter.
                    await this.Overlay.RequestMenu(MenuType.AS결과_처리등록_연결안내, loadParam: items);
                }
                else
                {
                    // The rows go with EditModeType.NEW as a tuple parameter.
                    await this.Overlay.RequestMenu(MenuType.AS요청게시판_결과등록, loadParam: (items, EditModeType.NEW)); //21-05-21 -메뉴명 변경 없이 메뉴ID만 변경으로 AS결과등록서버 최적화. 종전AS결과등록 기능테스트용
                }
                return;

            }
            this.MainVM.ToastAsync($"{Res.common_NoSelectedItems}");
        }
        catch (Exception ex)
        {
            LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);
        }
    }

    /// <summary>
    /// Command that opens the AS detail view.
    /// </summary>
    private RelayCommand<object> _asDetailCommand;
    public ICommand AsDetailCommand
    {
        get
        {
            return _asDetailCommand ??= new RelayCommand<object>(OnAsDetail, CanAsDetail);
        }
    }

    /// <summary>
    /// Enabled only for a non-empty row sequence.
    /// </summary>
    private bool CanAsDetail(object obj)
    {
        if (obj is IEnumerable<SuyonggaTotalInfoDtoViewModel> { } items && !items.IsNullOrEmpty())
        {
            return true;
        }
        return false;
    }

    /// <summary>
    /// Requires exactly one row and opens the detail menu with it as the target list.
    /// </summary>
    private async void OnAsDetail(object obj)
    {
        try
        {
            if (!CanAsDetail(obj))
                return;

            LogUtil.AddLog($"AS상세: obj={obj}");

            if (obj is IEnumerable<SuyonggaTotalInfoDtoViewModel> { } items)
            {
                if (items.IsNullOrEmpty())
                {
                    this.MainVM.ToastAsync($"{Res.common_NoSelectedItems}");
                    return;
                }

                if (items.Count() > 1)
                {
                    this.MainVM.ToastAsync($"{Res.common_SelectSingleItemOnly}");
                    return;
                }

                AfterServiceItemDetailViewQueryParameterDtoViewModel param = new AfterServiceItemDetailViewQueryParameterDtoViewModel()
                {
                    TargetSuyonggaInfoList = items
                };
                await this.Overlay.RequestMenu(MenuType.AS요청게시판_상세, loadParam: param);
                return;
            }
            this.MainVM.ToastAsync($"{Res.common_NoSelectedItems}");
        }
        catch (Exception ex)
        {
            LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);
        }
    }

    /// <summary>
    /// Command that deletes AS requests.
    /// </summary>
    private RelayCommand<object> _asRemoveCommand;
    public ICommand AsRemoveCommand
    {
        get
        {
            return _asRemoveCommand ??= new RelayCommand<object>(OnAsRemove, CanAsRemove);
        }
    }

    /// <summary>
    /// Enabled only for a non-empty row sequence.
    /// </summary>
    private bool CanAsRemove(object obj)
    {
        if (obj is IEnumerable<SuyonggaTotalInfoDtoViewModel> { } items && !items.IsNullOrEmpty())
        {
            return true;
        }
        return false;
    }

    /// <summary>
    /// Deletes the AS requests of all passed rows after confirmation. On success, including partial
    /// success, it asks the current, last and board menus to reload; on failure it alerts and sends
    /// no reload.
    /// </summary>
    private async void OnAsRemove(object obj)
    {
        try
        {
            if (!CanAsRemove(obj))
                return;

            LogUtil.AddLog($"AS요청삭제: obj={obj}");
            if (obj is IEnumerable<SuyonggaTotalInfoDtoViewModel> { } items)
            {
                if (items.IsNullOrEmpty())
                {
                    this.MainVM.ToastAsync($"{Res.common_NoSelectedItems}");
                    return;
                }

                // Each request is converted to its own AS object and marked for deletion before it
                // is sent with SetType.DELETE.
                List<AfterServiceItemDtoViewModel> asItemList = items.Select(i =>AfterServiceItemDtoViewModel.From(i.AfterServiceItem)).ToList();
                if (asItemList.IsNullOrEmpty())
                {
                    this.MainVM.ToastAsync($"원본 AS 객체가 없습니다!");
                    return;
                }
                asItemList.ForEach(i => i.EditMode = EditModeType.DELETE);
                // The deletion cannot be undone on the server, so it asks first and accepts both
                // YES and OK.
                DialogReturnType? answer = DialogManager.Confirm(this.Overlay, $"삭제된 AS요청 건은, 복구 불가능 합니다.삭제하시겠습니까?\r\nAS요청 삭제", null, false, false, false, MessageBoxIconType.INFO);
                Console.WriteLine($"확인메시지 결과={answer}");
                if (answer == DialogReturnType.YES || answer == DialogReturnType.OK)
                {
                    string errorLog = null;
                    // The server call runs inside the progress action; the error text is shown
                    // only after that action ends.
                    await this.RunActionInProgressAsync(async (progress) =>
                    {
                        LogUtil.AddLog($"RunActionInProgressAsync:  (ThreadId: {Thread.CurrentThread.ManagedThreadId} / IsBackground: {Thread.CurrentThread.IsBackground})", LogType.DEBUG);

                        progress?.Report($"{Res.common_Begin}");
                        progress?.Report($"AS요청 삭제");
                        //AS항목 서버전송 (비동시)
                        var dqr = await this.MainVM.DataQueryMaintenanceManagementAfterServiceRegister(asItemList, false, true, setType: SetType.DELETE);
                        RunResult runResult = dqr.QueryResult;
                        if (runResult.IsSuccess)
                        {
                            var successList = dqr.ResultData.SuccessList;
                            var failList = dqr.ResultData.FailList;
                            LogUtil.AddLog($"successList={successList.Count()} / failList={failList.Count()}");
                            // A partial failure alerts with the counts but still counts as
                            // success, so the reload message is sent.
                            if (failList.Any())
                            {
                                BeginInvoke(() => DialogManager.Alert(Overlay, $"일부 항목 처리 실패\r\n- 성공: {successList.Count()} / 실패: {failList.Count()}"));
                            }

                        }
                        else
                        {
                            errorLog = dqr.ErrorLog;
                            if (string.IsNullOrWhiteSpace(errorLog))
                                errorLog = $"{errorLog}\r\n- {runResult.ResultCode}({Res.common_ErrorCode}: {runResult.ResultErrorCodeDisplay})\r\n- {runResult.Reason}";
                            else
                                errorLog += $"\r\n---------------\r\n{errorLog}\r\n- {runResult.ResultCode}({Res.common_ErrorCode}: {runResult.ResultErrorCodeDisplay})\r\n- {runResult.Reason}";
                        }
                        progress?.Report($"{Res.common_End}");


                    }, message: Res.common_OnQuery);

                    // A non-empty error text is logged and shown, and the return skips the reload.
                    if (!string.IsNullOrWhiteSpace(errorLog))
                    {
                        LogUtil.AddLog(errorLog, LogType.ERROR);
                        DialogManager.Alert(this.Overlay, errorLog);
                        return;
                    }
                    // Reload targets are the current menu, the last accessed menu and this board,
                    // each at most once after Distinct. Unlike the bookmark path, the interest
                    // group menu is not included.
                    var reload_msg = new DataReloadRequestMessageWithTarget<MenuType>(new List<MenuType> { this.MainVM.CurrentTotalMenuItem?.MenuID ?? MenuType.NONE, this.MainVM.LastAccessMenuItem?.MenuID ?? MenuType.NONE, MenuType.유지관리종합정보_AS요청게시판 }.Distinct().ToList(), MenuType.유지관리종합정보_AS요청게시판);
                    this.MessagingService.SendMessage(reload_msg);


                }
                return;
            }
            this.MainVM.ToastAsync($"{Res.common_NoSelectedItems}");
        }
        catch (Exception ex)
        {
            LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);
        }
    }
    #endregion << 커맨드 >>;

    #region << 메소드 >>

    /// <summary>
    /// 초기화 [외부에서 최초한번 호출=>초기화용]
    /// </summary>
    public override void InitiaizeVM([CallerMemberName] string caller = "")
    {
        // Only calls the base class; the child view models are set up in the constructor.
        base.InitiaizeVM(caller);
    }

    /// <summary>
    /// 비동기 로딩 [외부에서 수시로 호출=>Initiaize 단계에서 생성한 Vm의 LaodAsync 호출 및 추가로딩]
    /// 이전단계에서 로딩된 VM은 재로딩
    /// </summary>
    /// <returns></returns>
    public override async Task LoadAsync(object loadParam = null, [CallerMemberName] string caller = "")
    {
        // Clears the dirty state and refreshes the apply command before any query, so bookmark
        // changes from an earlier load do not stay pending.
        await base.LoadAsync(loadParam, caller);
        IsDirtyMessageList = Enumerable.Empty<string>();
        IsDirty = false;
        _applyInterestSuyonggaCommand?.NotifyCanExecuteChanged();


        // A MenuType parameter means the menu is being opened, so the board's own query parameters
        // are used.
        if (loadParam is MenuType)
        {
            LogUtil.AddLog("메뉴 초기 진입");

            //쿼리상태로 바인딩(MainViewModel load 실행 => 조회결재조건 저장값 VM 바인딩 => query param 전달)
            await this.QueryAsync(this.QueryParameterVM);
        }
        else if (loadParam != null)
        {
            //대상화면 UI의 조회조건을 바인딩 => query param 전달
            await this.QueryAsync(loadParam);
        }

        // QueryAsync clears LogStr in its finally block, so after either query branch this text is
        // empty; it can show only when no query ran and LogStr was set before.
        if (!string.IsNullOrWhiteSpace(LogStr))
        {
            LogUtil.AddLog(LogStr, LogType.ERROR);
            DialogManager.Alert(this.Overlay, LogStr);
        }

    }

    /// <summary>
    /// 재로딩 [수동적인 리로드 요청모듈]
    /// </summary>
    /// <returns></returns>
    public override async Task ReLoadAsync(object loadParam = null, [CallerMemberName] string caller = "")
    {
        // Ignores its own argument and reloads with the parameter that the base class stored.
        await base.ReLoadAsync(base.LoadParam, caller);
    }

    /// <summary>
    /// 메신저 서비스 등록/해제
    /// </summary>
    public override void InitMessaging([CallerMemberName] string caller = "")
    {
        // Registers the message handlers; Dispose unregisters both message types.
        base.InitMessaging(caller);

        this.MessagingService = MessagingManager.Instance;
        // Any reload message whose target list contains this board reloads it, whichever menu sent
        // it.
        this.MessagingService.RegisterMessage<DataReloadRequestMessageWithTarget<MenuType>>(this, async (recipient, message) =>
        {

            LogUtil.AddLog($"recipient={recipient} / sender={message.Sender} / message={message} / ClassInstanceID={ClassInstanceID}");
            if (message != null && message.TargetList.Contains(MenuType.유지관리종합정보_AS요청게시판))
            {
                await this.ReLoadAsync();
            }
        });

        // Selection messages are only logged.
        this.MessagingService.RegisterMessage<MultiItemsSelectedMessage<SuyonggaTotalInfoDtoViewModel, MenuType>>(this, async (recipient, message) =>
        {

            LogUtil.AddLog($"recipient={recipient} / sender={message.Sender} / message={message} / ClassInstanceID={ClassInstanceID}");
        });
    }

    /// <summary>
    /// Only forwards to the base class.
    /// </summary>
    protected override void OnCloseRequested()
    {
        base.OnCloseRequested();
    }

    /// <summary>
    /// 뷰모델 제거 될 시점이 되면 호출되는 콜백메소드 아래는 참조 (소멸처리)
    /// ViewModelMain.CheckNewlyOpenedMenuItems 에서 [menuItemAsyncTask]의 반환값을 통적으로 OverlayForm 에서 뷰모델의 Destroyed 을 호출하여 뷰모델의 Dispose 수행
    /// this.CloseCommand.Execute(null); => InvokeOnMainThreadAsync(
    /// </summary>
    public override void Destroyed()
    {
        // Disposes first, so handlers and message registrations are removed before the base class
        // finishes its own teardown.
        this.Dispose();
        base.Destroyed();
    }

    /// <summary>
    /// 리소스 관리를 위한 Dispose 오버라이드.
    /// [ViewModelBase].Dispose() 이 실행 => [세션ID].Dispose() 형태로 실행 => 세션이 유지되지 않고 계속 Dispose 됨.
    /// 그래서 DataManage(로직) 클래스에서 Dispose 오버라이드 형태로 리소스 관리 해야함.
    /// </summary> 
    protected override void Dispose(bool disposing)
    {
        // This override never sets disposedValue itself; base.Dispose(disposing) runs on every
        // path.
        if (!disposedValue)
        {
            if (disposing)
            {
                // Removes the same names and delegates that the constructor added, so the list no
                // longer calls this view model.
                WeakEventManager<ItemsControlViewModel<NoticeBoardByAsRequestManagementQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>, RunResultEventArgs>.RemoveHandler(SuyonggaTotalInfoListVM, "RunCompleted", RunCompleted);
                WeakEventManager<ItemsControlViewModel<NoticeBoardByAsRequestManagementQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>, EventArgs>.RemoveHandler(SuyonggaTotalInfoListVM, "ItemsLoaded", ItemsLoaded);
                WeakEventManager<ItemsControlViewModel<NoticeBoardByAsRequestManagementQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>, NotifyCollectionChangedEventArgs>.RemoveHandler(SuyonggaTotalInfoListVM, "ItemCollectionChanged", ItemCollectionChanged);
                WeakEventManager<ItemsControlViewModel<NoticeBoardByAsRequestManagementQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>, ItemsControlViewModel<NoticeBoardByAsRequestManagementQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>.ItemSelectionChangedEventArgs>.RemoveHandler(SuyonggaTotalInfoListVM, "ItemSelectionChanged", ItemSelectionChanged);
                WeakEventManager<ItemsControlViewModel<NoticeBoardByAsRequestManagementQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>, ItemsControlViewModel<NoticeBoardByAsRequestManagementQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>.ItemSelectionChangedEventArgs>.RemoveHandler(SuyonggaTotalInfoListVM, "ItemCheckedChanged", ItemCheckedChanged);
                WeakEventManager<ItemsControlViewModel<NoticeBoardByAsRequestManagementQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>, ItemsControlViewModel<NoticeBoardByAsRequestManagementQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>.CellSelectionChangedEventArgs>.RemoveHandler(SuyonggaTotalInfoListVM, "SelectedCellCollectionChanged", SelectedCellCollectionChanged);
                WeakEventManager<ItemsControlViewModel<NoticeBoardByAsRequestManagementQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>, ItemsControlViewModel<NoticeBoardByAsRequestManagementQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>.CellDoubleClickEventArgs>.RemoveHandler(SuyonggaTotalInfoListVM, "CellDoubleClick", CellDoubleClick);
                WeakEventManager<ItemsControlViewModel<NoticeBoardByAsRequestManagementQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>, BookMarkStatusChangedEventArgs>.RemoveHandler(SuyonggaTotalInfoListVM, "BookMarkStatusChanged", BookMarkStatusChanged);
                // Unregisters both message types registered in InitMessaging.
                MessagingService.UnregisterAllMessages<DataReloadRequestMessageWithTarget<MenuType>>(this);
                MessagingService.UnregisterAllMessages<MultiItemsSelectedMessage<SuyonggaTotalInfoDtoViewModel, MenuType>>(this);
            }
        }

        base.Dispose(disposing);
    }


    /// <summary>
    /// MainViewModel에 쿼리가 필요한 데이터 정의 및 조회 => 프로퍼티는 쿼리조건명? => 일단 상수로 처리
    /// </summary>
    /// <param name="loadParam"></param>
    /// <returns></returns>
    public async Task QueryAsync(object loadParam)
    {
        // Only the board's query parameter type starts a query; any other value is appended to
        // LogStr and logged. The finally block clears LogStr and IsBusy on every path.
        try
        {
            if (loadParam is NoticeBoardByAsRequestManagementQueryParameterDtoViewModel _queryParam)
            {
                await this.RunActionInProgressAsync(async (progress) =>
            {
                LogUtil.AddLog($" (ThreadId: {Thread.CurrentThread.ManagedThreadId} / IsBackground: {Thread.CurrentThread.IsBackground})", LogType.DEBUG);


                progress?.Report($"{Res.common_Begin}");

                //PaginationQueryItemViewModel Default
                var queryParam = new PaginationQueryItemViewModel<NoticeBoardByAsRequestManagementQueryParameterDtoViewModel>(PageMoveType.DesignatedPage, 0, 1, 100, _queryParam) { AsAsync = false };
                // Stored before the query runs, so a sort during loading already finds these
                // conditions.
                this.LastPageQueryParam = queryParam; //Sort 이벤트 발생시 이전 쿼리조건으로 재조회 할수 있게 쿼리조건 보관
                // Runs the list's page command on a thread pool thread; the list then loads and
                // raises ItemsLoaded and RunCompleted.
                await Task.Run(() =>
                {
                    SuyonggaTotalInfoListVM.PageQueryCommand.Execute(LastPageQueryParam);
                });

                progress?.Report($"{Res.common_End}");
            }, message: Res.common_OnQuery);
            }
            else
            {
                // A second message is added after a separator line instead of replacing the first.
                string ms = $"loadParam type mismatch: {loadParam}";
                if (string.IsNullOrWhiteSpace(LogStr))
                    LogStr = ms;
                else
                    LogStr += $"\r\n---------------\r\n{ms}";
            }
            // Clears the busy flag and logs the collected text.
            if (!string.IsNullOrWhiteSpace(LogStr))
            {
                this.IsBusy = false;
                LogUtil.AddLog(LogStr, LogType.ERROR);
            }
            return;
        }
        catch (Exception ex)
        {
            LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);
        }
        finally
        {
            this.LogStr = "";
            this.IsBusy = false;
        }
    }

    /// <summary>
    /// Builds the checkable column list for one board from AppConfig's column settings. Check
    /// changes are written back into those shared settings. On any exception it logs and returns an
    /// empty list with a null parent.
    /// </summary>
    public ItemsControlViewModel<object, DataColumnItem> CreateDataGridColumnFilterListViewModel(DataGridColumnFilterTarget filterTarget)
    {
        try
        {
            // for Data Grid Column Filter (ColumnSelectorView)
            ItemsControlViewModel<object, DataColumnItem> listVM = new ItemsControlViewModel<object, DataColumnItem>(null);
            // The list used from here on has this view model as its parent and groups columns by
            // ColumnGroup.
            listVM = new ItemsControlViewModel<object, DataColumnItem>(this)
            {
                GetItemDisplayNameDelegate = (item) => { return item.ColumnName; },
                GetItemCategoryDelegate = (item) => { return item.ColumnGroup; },
            };
            // Matches the keyword against the lowered column name only; a blank keyword keeps all.
            // The keyword "id" matches "UserId" because "userid" contains "id".
            listVM.Filter = (obj) =>
            {
                if (obj is DataColumnItem dataColumnItem)
                {
                    string keyword = listVM.SearchKeyword;
                    if (string.IsNullOrWhiteSpace(keyword))
                        return true;
                    keyword = keyword.ToLower();
                    string columnName = dataColumnItem.ColumnName.ToLower();
                    string columnGroupName = dataColumnItem.ColumnGroup.ToLower();
                    return columnName.Contains(keyword);
                }
                return true;
            };
            listVM.InitiaizeVM();
            // On each check change it rebuilds CheckedDataGridColumnTypeList and sets IsSelected
            // on every stored column. Fixed columns stay selected whether or not they are checked,
            // and every other column follows the check state.
            listVM.ItemCheckedChanged += (sender, e) =>
            {
                this.CheckedDataGridColumnTypeList = listVM?.CheckedItems.Select(i => i.Payload).Select(i => i.ColumnType).ToList();
                // Writes into the column objects stored in AppConfig, so the selection stays in
                // the application settings after this view model is gone.
                foreach (var column in MainVM.AppConfig.DataGridColumnFilteListDict[filterTarget])
                {
                    if (column.IsFixedSelected || CheckedDataGridColumnTypeList.Contains(column.ColumnType))
                    {
                        column.IsSelected = true; //고정선택된 항목은 켜기 그외는 기본 끄고 선택된 항목만 켜기
                    }
                    else
                    {
                        column.IsSelected = false;
                    }
                }

                var selItemsCount = listVM.Items.Where(i => i.IsSelected).Count();
                var notSelItemsCount = listVM.Items.Where(i => !i.IsSelected).Count();
                LogUtil.AddLog($"{nameof(ItemCheckedChanged)} / {e.Items.Count()} / selItemsCount ={selItemsCount} / notSelItemsCount={notSelItemsCount}");
                // Shows the names of the checked columns as the list's status text.
                listVM.PaginationInfo = $"{listVM.CheckedItems.Select(i => i.DisplayName).AggregatedPrint(false, ",", 1, "항목")}";
            };
            // The dictionary indexer throws when the target has no entry; the catch below then
            // returns an empty list.
            List<DataColumnItem> sources = MainVM.AppConfig.DataGridColumnFilteListDict[filterTarget];
            if (!sources.IsNullOrEmpty())
            {
                // Loads the columns, then copies each stored IsSelected onto both the item and its
                // payload by matching ColumnType, so the selector opens with the saved selection.
                listVM.LoadData(sources);
                foreach (var listItem in listVM.Items)
                {
                    foreach (var column in sources)
                    {
                        if (column.ColumnType == listItem.Payload.ColumnType)
                        {
                            listItem.Payload.IsSelected = listItem.IsSelected = column.IsSelected;
                        }
                    }
                }

            }
            else
            {
                LogUtil.AddLog($"DataGridColumnFilterList is NULL or EMPTY", LogType.ERROR);
            }

            return listVM;

        }
        catch (Exception ex)
        {
            LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);
            return new ItemsControlViewModel<object, DataColumnItem>(null);
        }
    }

    #region << 이벤트 핸들러 >>
    /// <summary>
    /// A failed run shows its reason in an alert on the UI thread; a successful run is only logged.
    /// </summary>
    private void RunCompleted(object? sender, RunResultEventArgs e)
    {
        LogUtil.AddLog($"{nameof(RunCompleted)} /  ThreadId={Thread.CurrentThread.ManagedThreadId} / IsBackground={Thread.CurrentThread.IsBackground}");

        RunResult runResult = e.RunResult;
        if (runResult.IsSuccess == false)
        {
            string? errLog = null;
            errLog = runResult.Reason;
            BeginInvoke(() =>
            {
                DialogManager.Alert(this.Overlay, errLog);
            });
        }
    }


    /// <summary>
    /// After each load it keeps the list's page parameter as the last query, takes over the toggle
    /// filter from the list's attached data and shows the loaded row count.
    /// </summary>
    private void ItemsLoaded(object sender, EventArgs e)
    {
        LogUtil.AddLog($"{nameof(ItemsLoaded)} / {SuyonggaTotalInfoListVM.SelectionMode} /  ThreadId={Thread.CurrentThread.ManagedThreadId} / IsBackground={Thread.CurrentThread.IsBackground}");
        if (SuyonggaTotalInfoListVM != null)
        {
            int itemCount = SuyonggaTotalInfoListVM.Items.Count();
            // Keeps LastPageQueryParam in step with paging or sorting started from the grid
            // itself.
            if (SuyonggaTotalInfoListVM.PageQueryDelegateParameter != null)
            {
                this.LastPageQueryParam = SuyonggaTotalInfoListVM.PageQueryDelegateParameter;
            }

            //SuyonggaTotalInfoListVM attached.Data 갱신
            if (SuyonggaTotalInfoListVM.AttachedData is ASRequestNoticeBoardToggleFilterDtoViewModel toggleFilterVM)
            {
                QueryParameterVM.ToggleFilterVM = toggleFilterVM;
            }
            SuyonggaTotalInfoListVM.PaginationInfo = $"신규 데이터 로드: {itemCount}항목 / {((SuyonggaTotalInfoListVM.AttachedData != null) ? "AttachedData" : null)} ";

        }

    }

    /// <summary>
    /// Logs the collection view count and the change; it changes no state.
    /// </summary>
    private void ItemCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
    {
        var v1 = SuyonggaTotalInfoListVM.ItemCollectionView;
        if (v1 != null)
        {

            LogUtil.AddLog($"{nameof(ItemCollectionChanged)} / Total Count: {v1.Count} / Action: {e.Action} / OldItems: {e.OldItems?.Count} / NewItems: {e.NewItems?.Count} / ThreadId={Thread.CurrentThread.ManagedThreadId} / IsBackground={Thread.CurrentThread.IsBackground}");
        }
    }


    /// <summary>
    /// The first item in the event is used; it sets the status text to title and meter man ID and
    /// makes that row SelectedSuyongga. An empty event changes nothing.
    /// </summary>
    private void ItemSelectionChanged(object sender, ItemsControlViewModel<NoticeBoardByAsRequestManagementQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>.ItemSelectionChangedEventArgs e)
    {
        LogUtil.AddLog($"{nameof(ItemSelectionChanged)} / {this.SuyonggaTotalInfoListVM.SelectionMode} / {e.Items.Count()} / ThreadId={Thread.CurrentThread.ManagedThreadId} / IsBackground={Thread.CurrentThread.IsBackground}");
        var lastSelVM = e.Items.FirstOrDefault();
        if (lastSelVM != null)
        {
            SuyonggaTotalInfoListVM.PaginationInfo = $"{lastSelVM.Payload.SuyonggaInfo.SuyonggaTitle}/{lastSelVM.Payload.SuyonggaInfo.MeterManId}";
            SelectedSuyongga = lastSelVM.Payload;
        }

    }

    /// <summary>
    /// 체크 항목 변경 이벤트
    /// </summary>
    private void ItemCheckedChanged(object sender, ItemsControlViewModel<NoticeBoardByAsRequestManagementQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>.ItemSelectionChangedEventArgs e)
    {
        // Shows the titles of all checked rows as the list's status text.
        LogUtil.AddLog($"{nameof(ItemCheckedChanged)} / {e.Items.Count()} / ManagedThreadId={Thread.CurrentThread.ManagedThreadId}  / IsBackground={Thread.CurrentThread.IsBackground}");

        SuyonggaTotalInfoListVM.PaginationInfo = $"{string.Join(",", SuyonggaTotalInfoListVM.CheckedItems.Select(i => i.Payload.SuyonggaInfo.SuyonggaTitle).AggregatedPrint(false, ",", 1, "항목"))}";
    }

    /// <summary>
    /// Reads the list's current cell. Only in cell selection mode does the selected customer follow
    /// it, and an invalid cell then sets SelectedSuyongga to null.
    /// </summary>
    private void SelectedCellCollectionChanged(object sender, ItemsControlViewModel<NoticeBoardByAsRequestManagementQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>.CellSelectionChangedEventArgs e)
    {
        LogUtil.AddLog($"{nameof(SelectedCellCollectionChanged)} / {this.SuyonggaTotalInfoListVM.SelectionMode} / {SuyonggaTotalInfoListVM.SelectionUnit} / {e.Cells.Count()} / ThreadId={Thread.CurrentThread.ManagedThreadId} / IsBackground={Thread.CurrentThread.IsBackground}");
        int displayIndex = -1;
        bool isFrozen = false;
        string displanName = null;
        SelectableItemViewModel<SuyonggaTotalInfoDtoViewModel> lastSelCell = null;
        var v1 = SuyonggaTotalInfoListVM.CurrentCell;
        if (v1.IsValid)
        {
            var column = v1.Column;
            lastSelCell = v1.Item as SelectableItemViewModel<SuyonggaTotalInfoDtoViewModel>;
            isFrozen = column.IsFrozen;
            displayIndex = column.DisplayIndex;
            displanName = column.Header?.ToString() ?? "TemplateCol";

            LogUtil.AddLog($"Selected DataGridCell:  displayIndex={displayIndex} / displanName={displanName} / isFrozen={isFrozen}");
        }

        if (SuyonggaTotalInfoListVM.SelectionUnit == DataGridSelectionUnit.Cell)
        {
            SelectedSuyongga = lastSelCell?.Payload;
        }
    }

    /// <summary>
    /// A double-click on a row opens the AS detail menu for that row alone; the cell data is only
    /// logged.
    /// </summary>
    private async void CellDoubleClick(object sender, ItemsControlViewModel<NoticeBoardByAsRequestManagementQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>.CellDoubleClickEventArgs e)
    {

        LogUtil.AddLog($"{nameof(CellDoubleClick)} / {this.SuyonggaTotalInfoListVM.SelectionMode} / {this.SuyonggaTotalInfoListVM.SelectionUnit} / {e.Cells.Count()} / ThreadId={Thread.CurrentThread.ManagedThreadId} / IsBackground={Thread.CurrentThread.IsBackground}");
        SuyonggaTotalInfoDtoViewModel row = e.RowItem;
        var cell = e.Cells.FirstOrDefault();
        bool isValid = cell.IsValid;
        var column = cell.Column;
        var item = cell.Item;
        bool isFrozen = column.IsFrozen;
        int displayIndex = column.DisplayIndex;
        var displanName = column.Header ?? "TemplateCol";
        LogUtil.AddLog($"Selected Cell By DoubleClick:  displayIndex={displayIndex} / displanName={displanName} / isFrozen={isFrozen}");
        if (row != null)
        {
            LogUtil.AddLog("Selected RowItem By DoubleClick:  SuyName=" + row?.SuyonggaInfo.SuyName);
            IEnumerable<SuyonggaTotalInfoDtoViewModel> param = new List<SuyonggaTotalInfoDtoViewModel>() { row, };
            AfterServiceItemDetailViewQueryParameterDtoViewModel queryparam = new AfterServiceItemDetailViewQueryParameterDtoViewModel()
            {
                TargetSuyonggaInfoList = param,
                TargetSuyonggaInfo = row, //좌표생성 대상이 아닌 상세보기 기능
            };
            await this.Overlay.RequestMenu(MenuType.AS요청게시판_상세, loadParam: queryparam);
        }
    }

    private void BookMarkStatusChanged(object sender, BookMarkStatusChangedEventArgs e)
    {
        // This reads the grid's selected item for the log line only; it may be null when the
        // toggled row was not selected first.
        var targetVM = SuyonggaTotalInfoListVM.SelectedItem?.Payload;
        var assignBookmarkGroupYN = e.AssignBookmarkGroup;
        LogUtil.AddLog($"{nameof(BookMarkStatusChanged)}:  IsBookmarked={targetVM?.SuyonggaInfo.IsBookmarked} / BookMarkStat={targetVM?.SuyonggaInfo.BookMarkStat} / e.BookMarkStat={e.BookMarkStat} / e.AssignBookmarkGroup={assignBookmarkGroupYN} / ThreadId={Thread.CurrentThread.ManagedThreadId} / IsBackground={Thread.CurrentThread.IsBackground}");

        // Looks at every raw row, not only the filtered ones. A row counts as pending when its
        // flags are exactly NO with INTERIM_ADD, or exactly YES with INTERIM_REMOVE.
        this.IsDirty = SuyonggaTotalInfoListVM.RawItems.Any(i => i.SuyonggaInfo.BookMarkStat == (BookMarkStatus.NO | BookMarkStatus.INTERIM_ADD) || i.SuyonggaInfo.BookMarkStat == (BookMarkStatus.YES | BookMarkStatus.INTERIM_REMOVE));

        // When nothing is pending, the add and remove lists keep their previous queries, but
        // IsDirty false disables the apply command.
        if (this.IsDirty == true)
        {
            var allItemsInDirty = SuyonggaTotalInfoListVM.RawItems.Count(i => i.SuyonggaInfo.BookMarkStat == (BookMarkStatus.NO | BookMarkStatus.INTERIM_ADD) || i.SuyonggaInfo.BookMarkStat == (BookMarkStatus.YES | BookMarkStatus.INTERIM_REMOVE));

            // The add list is set before the remove list because the remove setter reads the popup
            // flag that the add setter updates.
            SuyonggaInfoListToBookmarkAdd = SuyonggaTotalInfoListVM.RawItems.Where(i => i.SuyonggaInfo.BookMarkStat == (BookMarkStatus.NO | BookMarkStatus.INTERIM_ADD));
            int markedItemsCount = SuyonggaInfoListToBookmarkAdd.Count();
            SuyonggaInfoListToBookmarkRemove = SuyonggaTotalInfoListVM.RawItems.Where(i => i.SuyonggaInfo.BookMarkStat == (BookMarkStatus.YES | BookMarkStatus.INTERIM_REMOVE));
            int unMarkedItemsCount = SuyonggaInfoListToBookmarkRemove.Count();
            List<string> messages = new List<string>();
            //IsDirtyMessageList 항목갱신
            string log = "- " + Res.common_InterestGroup;
            string all, add = null, remove = null;
            all = $"{Res.common_All}: {allItemsInDirty}";
            if (markedItemsCount > 0)
            {
                add = $" / {Res.common_Add}: {markedItemsCount}";
            }
            if (unMarkedItemsCount > 0)
            {
                remove = $" / {Res.common_Delete}: {unMarkedItemsCount}";
            }
            // Three pending rows, two additions and one removal give "- " with the interest group
            // text, then "(" with all 3, add 2 and delete 1, each joined by " / ". A count of zero
            // leaves out its part.
            log += $"({all}{add}{remove})";
            messages.Add(log);

            // The message list describes the pending changes for the base class.
            IsDirtyMessageList = messages;
        }
        else
        {
            IsDirtyMessageList = Enumerable.Empty<string>();
        }

        // Refreshes the apply button now that IsDirty may have changed.
        _applyInterestSuyonggaCommand?.NotifyCanExecuteChanged();

    }

    #endregion << 이벤트 핸들러 >>;

    #endregion << 메소드 >>


    /// <summary>
    /// Command that clears the selection in the toggle filter of processing results by request
    /// target.
    /// </summary>
    private RelayCommand<object> _toggleTargetResultItemsCommand;
    public ICommand ToggleTargetResultItemsCommand
    {
        get { return _toggleTargetResultItemsCommand ??= new RelayCommand<object>(OnToggleTargetResultItems, CanToggleTargetResultItems); }
    }
    /// <summary>
    /// Always allows the toggle.
    /// </summary>
    private bool CanToggleTargetResultItems(object obj)
    {
        return true;
    }

    /// <summary>
    /// Sets IsSelected to false on every status in every group of the toggle filter; empty groups
    /// are skipped. The filter itself comes from the list's attached data in ItemsLoaded.
    /// </summary>
    private async void OnToggleTargetResultItems(object obj)
    {
        try
        {
            if (!CanToggleTargetResultItems(obj))
                return;

            LogUtil.AddLog($"요청대상 처리결과 항목 토글필터 항목 토글: obj={obj}");
            if (!this.QueryParameterVM.ToggleFilterVM.ProcessingResultByRequestTargetStatusList.IsNullOrEmpty())
            {
                foreach (var statusListVM in this.QueryParameterVM.ToggleFilterVM.ProcessingResultByRequestTargetStatusList)
                {
                    if (!statusListVM.Payload.IsNullOrEmpty())
                    {
                        foreach (var status in statusListVM.Payload)
                        {
                            status.IsSelected = false;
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
}
