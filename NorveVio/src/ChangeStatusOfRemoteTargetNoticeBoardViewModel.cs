/*
 * Runs a WPF dialog screen for the remote-target change-status board. The screen shows a summary
 * query, a paged Suyongga list, column selection, Excel export and bookmark (interest group)
 * edits, and it can open the memo, AS and per-Suyongga menus. The constructor builds the query
 * parameter objects, the paged list view model with its weak event handlers and the column filter
 * list. LoadAsync then runs QuerySummaryAsync before QueryAsync. List events update
 * SelectedSuyongga and the pending bookmark lists, which set IsDirty and the two flags that
 * OnApplyInterestSuyongga branches on. A reload message that names this board makes the screen
 * reload itself, and Dispose undoes the handlers and message registrations made here.
 */
using LanvoRix;
using FensaTia;
using FensaTia.Localization;
using DorleZo;
using FenteTro;
using CommunityToolkit.Mvvm.Input;
using System;
using System.Collections;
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
using System.Windows.Data;
using System.Windows.Input;

namespace NorveVio;

/// <summary>
/// Holds two separate query parameter objects of the same type: one for the summary query and one
/// for the list query and export. It also holds the paged list of Suyongga rows, the column filter
/// list shared with the column selector, and the pending bookmark state collected from the list's
/// BookMarkStatusChanged event.
/// </summary>
public class ChangeStatusOfRemoteTargetNoticeBoardViewModel : DialogViewModel
{
    /// <summary>
    /// Passed to QuerySummaryAsync, which writes the overview result into its ToggleFilterVM; it is
    /// not bound to the query or export commands.
    /// </summary>
    private NoticeBoardByChangeStatusOfRemoteTargetQueryParameterDtoViewModel _summaryVM;
    /// <summary>
    /// Passed to QueryAsync and read by the Excel export for its page queries and date range, so it
    /// decides what both the list and the export fetch.
    /// </summary>
    private NoticeBoardByChangeStatusOfRemoteTargetQueryParameterDtoViewModel _queryParameterVM;
    private ColumnSelectorViewModel _columnSelectorVM;
    private bool _columnSelectorVisible;
    private bool _showBookMarkGroupPopup;
    private bool _hasOnlyRemoveItems;
    /// <summary>
    /// Both bookmark fields hold deferred LINQ queries over the list's RawItems, so each
    /// enumeration re-reads the rows' current BookMarkStat rather than a snapshot.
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
    private string _description = "유지관리 종합정보 - 원격대상 변동현황 게시판 화면 설명문";
    private bool _isExcelExportEnabled = true;
    private ItemsControlViewModel<NoticeBoardByChangeStatusOfRemoteTargetQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel> _suyonggaTotalInfoListVM;
    private SuyonggaTotalInfoDtoViewModel _selectedSuyongga;
    private bool _hasSingleSuyongga;
    private PaginationQueryItemViewModel<NoticeBoardByChangeStatusOfRemoteTargetQueryParameterDtoViewModel> _lastPageQueryParam;
    private DorleZo.ItemsControlViewModel<object, DataColumnItem> _dataGridColumnFilterListVM;
    private IEnumerable<DataColumnType> _checkedDataGridColumnTypeList;
    /// <summary>
    /// Rows collected by the Excel export, one dictionary per row mapping a column name to its
    /// text; it is replaced with a new list at the start of every export.
    /// </summary>
    private List<Dictionary<string, string>> _dics = new List<Dictionary<string, string>>();
    private RelayCommand<object> _selectColumnCommand;
    private RelayCommand<object> _applyInterestSuyonggaCommand;
    private RelayCommand<object> _showMemoCommand;
    private RelayCommand<object> _excelExportCommand;
    private RelayCommand<object> _queryCommand;
    private RelayCommand<object> _meterHistoryByDayPerSuyonggaCommand;
    private RelayCommand<object> _registerMemoCommand;
    private RelayCommand<object> _registerASCommand;
    private RelayCommand<object> _registerASHistoryCommand;

    /// <summary>
    /// Commands are created lazily on first read, so the QueryParameterVM initializer below is what
    /// first builds QueryCommand and ExcelExportCommand and links them to the query filter's
    /// buttons.
    /// </summary>
    public ChangeStatusOfRemoteTargetNoticeBoardViewModel(ViewModelBase parentViewModel = null) : base(parentViewModel)
    {
        WhoAmI = "유지관리 종합정보 원격대상 변동현황 게시판 VM";
        // MainVM must be assigned first, because UserInfo, the list's PageQueryDelegate and the
        // settings dictionary below all read it.
        MainVM = ViewModelMain.Instance;
        UserInfo = MainVM.AppConfig.UserInfo;

        // The summary parameter starts with TargetFilter 미지정 and has no commands attached; only
        // QuerySummaryAsync uses it.
        SummaryVM = new NoticeBoardByChangeStatusOfRemoteTargetQueryParameterDtoViewModel(this)
        {
            TargetFilter = TargetFilterType.미지정
        };
        QueryParameterVM = new NoticeBoardByChangeStatusOfRemoteTargetQueryParameterDtoViewModel(this)
        {
            QueryCommand = QueryCommand,
            ExcelExportCommand = ExcelExportCommand,
        };
        QueryParameterVM.QueryFilterVM.MoreFilterHeight = 515;
        QueryParameterVM.QueryFilterVM.ResetFilter(QueryFilterGroupType.수용가);

        // These assignments override the field initializers; for example IsExcelExportEnabled
        // starts true from its initializer and ends the constructor false.
        IsRegisterMemoEnabled = true;
        IsShowMemoEnabled = true;
        IsRegisterASEnabled = true;
        IsExcelExportEnabled = false;

        // 화면전용 뷰모델 생성
        if (SuyonggaTotalInfoListVM == null)
        {
            // The backing field is still null when the constructor runs, so this block always
            // builds the list view model on construction. PageQueryDelegate points at the same
            // MainVM query the Excel export calls page by page, so paging in the grid and the
            // export fetch rows the same way.
            SuyonggaTotalInfoListVM = new ItemsControlViewModel<NoticeBoardByChangeStatusOfRemoteTargetQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>(MainVM)
            {
                IsTitleVisible = false,
                GetItemDisplayNameDelegate = item => item.SuyonggaInfo.SuyonggaTitle,
                PageQueryDelegate = MainVM.DataQueryMaintenanceManagementNoticeBoardByChangeStatusOfRemoteTarget,
            };
            // The filter is a case-insensitive substring match on SuyonggaTitle. For example, the
            // keyword "AB" becomes "ab" and matches a title "xabc". A blank keyword, or an object
            // that is not a SuyonggaTotalInfoDtoViewModel, always passes.
            SuyonggaTotalInfoListVM.Filter = (obj) =>
            {
                if (obj is SuyonggaTotalInfoDtoViewModel item)
                {
                    string keyword = SuyonggaTotalInfoListVM.SearchKeyword;
                    if (string.IsNullOrWhiteSpace(keyword))
                    {
                        // 검색 키워드가 없으면 항상 통과
                        return true;
                    }
                    keyword = keyword.ToLower();

                    bool matches =
                        item.SuyonggaInfo.SuyonggaTitle.ToLower().Contains(keyword)
                    ;

                    return matches;
                }
                return true;
            };
            // LoadAsync is started without being awaited, so the constructor returns before the
            // list finishes loading and any result arrives through the ItemsLoaded and
            // RunCompleted handlers.
            SuyonggaTotalInfoListVM.InitiaizeVM();

            SuyonggaTotalInfoListVM.LoadAsync();

            // The list's own memo action goes through the same OnShowMemo gate as the screen's
            // button.
            SuyonggaTotalInfoListVM.ShowMemoCommand = ShowMemoCommand;

            // 이벤트 핸들러 등록
            WeakEventManager<ItemsControlViewModel<NoticeBoardByChangeStatusOfRemoteTargetQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>, RunResultEventArgs>.AddHandler(SuyonggaTotalInfoListVM, "RunCompleted", RunCompleted);
            // These weak subscriptions, together with the RunCompleted one just above, keep the
            // list view model from holding this view model alive. Dispose removes the same eight
            // handlers by the same event names, so any event added here needs a matching
            // RemoveHandler there.
            WeakEventManager<ItemsControlViewModel<NoticeBoardByChangeStatusOfRemoteTargetQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>, EventArgs>.AddHandler(SuyonggaTotalInfoListVM, "ItemsLoaded", ItemsLoaded);
            WeakEventManager<ItemsControlViewModel<NoticeBoardByChangeStatusOfRemoteTargetQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>, NotifyCollectionChangedEventArgs>.AddHandler(SuyonggaTotalInfoListVM, "ItemCollectionChanged", ItemCollectionChanged);
            WeakEventManager<ItemsControlViewModel<NoticeBoardByChangeStatusOfRemoteTargetQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>, ItemsControlViewModel<NoticeBoardByChangeStatusOfRemoteTargetQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>.ItemSelectionChangedEventArgs>.AddHandler(SuyonggaTotalInfoListVM, "ItemSelectionChanged", ItemSelectionChanged);
            WeakEventManager<ItemsControlViewModel<NoticeBoardByChangeStatusOfRemoteTargetQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>, ItemsControlViewModel<NoticeBoardByChangeStatusOfRemoteTargetQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>.ItemSelectionChangedEventArgs>.AddHandler(SuyonggaTotalInfoListVM, "ItemCheckedChanged", ItemCheckedChanged);
            WeakEventManager<ItemsControlViewModel<NoticeBoardByChangeStatusOfRemoteTargetQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>, ItemsControlViewModel<NoticeBoardByChangeStatusOfRemoteTargetQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>.CellSelectionChangedEventArgs>.AddHandler(SuyonggaTotalInfoListVM, "SelectedCellCollectionChanged", SelectedCellCollectionChanged);
            WeakEventManager<ItemsControlViewModel<NoticeBoardByChangeStatusOfRemoteTargetQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>, ItemsControlViewModel<NoticeBoardByChangeStatusOfRemoteTargetQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>.CellDoubleClickEventArgs>.AddHandler(SuyonggaTotalInfoListVM, "CellDoubleClick", CellDoubleClick);
            WeakEventManager<ItemsControlViewModel<NoticeBoardByChangeStatusOfRemoteTargetQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>, BookMarkStatusChangedEventArgs>.AddHandler(SuyonggaTotalInfoListVM, "BookMarkStatusChanged", BookMarkStatusChanged);

            // Assigning through the setter pushes the selection to MainWindowSubPanelVM. When
            // nothing is selected, the value stays null and SetProperty reports no change, so
            // nothing is pushed.
            SelectedSuyongga = SuyonggaTotalInfoListVM.SelectedItem?.Payload;
        }

        // 선택가능한 모든 컬럼 전체 목록
        // 화면별 현재 컬럼 필터링 목록
        DataGridColumnFilterListVM = CreateDataGridColumnFilterListViewModel(DataGridColumnFilterTarget.유지관리종합정보_원격대상변동현황게시판);

        // 컬럼 선택기
        ColumnSelectorVM = new ColumnSelectorViewModel(this)
        {
            DataGridColumnFilterListVM = DataGridColumnFilterListVM,
        };

        // The dictionary lives on the shared MainVM singleton, so an existing one created by
        // another screen is kept and only a missing one is created.
        if (MainVM.SettingByMenuDict == null)
        {
            // 메뉴별 설정값
            MainVM.SettingByMenuDict = new Dictionary<MenuType, SettingByMenu>();
        }
    }
    public ViewModelMain MainVM { get; init; }
    public UserItemInfo UserInfo { get; set; }
    /// <summary>
    /// Left null by the constructor; LoadAsync creates an empty SettingByMenu the first time it
    /// finds none.
    /// </summary>
    public SettingByMenu MenuSetting { get; set; }

    public string Description
    {
        get => _description;
        set => SetProperty(ref _description, value);
    }

    public NoticeBoardByChangeStatusOfRemoteTargetQueryParameterDtoViewModel SummaryVM
    {
        get => _summaryVM;
        set => SetProperty(ref _summaryVM, value);
    }

    public NoticeBoardByChangeStatusOfRemoteTargetQueryParameterDtoViewModel QueryParameterVM
    {
        get => _queryParameterVM;
        set => SetProperty(ref _queryParameterVM, value);
    }

    public ColumnSelectorViewModel ColumnSelectorVM
    {
        get => _columnSelectorVM;
        set => SetProperty(ref _columnSelectorVM, value);
    }

    public bool ColumnSelectorVisible
    {
        get => _columnSelectorVisible;
        set => SetProperty(ref _columnSelectorVisible, value);
    }

    public bool ShowBookMarkGroupPopup
    {
        get => _showBookMarkGroupPopup;
        set => SetProperty(ref _showBookMarkGroupPopup, value);
    }

    public bool HasOnlyRemoveItems
    {
        get => _hasOnlyRemoveItems;
        set => SetProperty(ref _hasOnlyRemoveItems, value);
    }

    /// <summary>
    /// The popup flag follows whether the add list has any items. Because BookMarkStatusChanged
    /// assigns a fresh Where query on each call, the reference always differs, so SetProperty
    /// succeeds and the flag is recomputed each time.
    /// </summary>
    public IEnumerable<SuyonggaTotalInfoDtoViewModel> SuyonggaInfoListToBookmarkAdd
    {
        get => _suyonggaInfoListToBookmarkAdd;
        set
        {
            if (SetProperty(ref _suyonggaInfoListToBookmarkAdd, value))
            {
                if (_suyonggaInfoListToBookmarkAdd.IsNullOrEmpty())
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

    /// <summary>
    /// HasOnlyRemoveItems reads ShowBookMarkGroupPopup at the moment this is set, so the add list
    /// must be assigned first, as BookMarkStatusChanged does. For example, 0 adds and 2 removes
    /// gives popup false and only-remove true; 1 add and 2 removes gives popup true and only-remove
    /// false.
    /// </summary>
    public IEnumerable<SuyonggaTotalInfoDtoViewModel> SuyonggaInfoListToBookmarkRemove
    {
        get => _suyonggaInfoListToBookmarkRemove;
        set
        {
            if (SetProperty(ref _suyonggaInfoListToBookmarkRemove, value))
            {
                if (_suyonggaInfoListToBookmarkRemove.IsNullOrEmpty())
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
    public bool IsExcelExportEnabled
    {
        get => _isExcelExportEnabled;
        set => SetProperty(ref _isExcelExportEnabled, value);
    }

    public bool IsShowMemoEnabled
    {
        get => _isShowMemoEnabled;
        set => SetProperty(ref _isShowMemoEnabled, value);
    }

    public bool IsRegisterMemoEnabled
    {
        get => _isRegisterMemoEnabled;
        set => SetProperty(ref _isRegisterMemoEnabled, value);
    }

    public bool IsRegisterASEnabled
    {
        get => _isRegisterASEnabled;
        set => SetProperty(ref _isRegisterASEnabled, value);
    }

    public bool IsInstallDoneManagementEnabled
    {
        get => _isInstallDoneManagementEnabled;
        set => SetProperty(ref _isInstallDoneManagementEnabled, value);
    }

    public bool IsInstallChangeManagementEnabled
    {
        get => _isInstallChangeManagementEnabled;
        set => SetProperty(ref _isInstallChangeManagementEnabled, value);
    }

    public bool IsRemoteUnitDumpAsNotAvailableEnabled
    {
        get => _isRemoteUnitDumpAsNotAvailableEnabled;
        set => SetProperty(ref _isRemoteUnitDumpAsNotAvailableEnabled, value);
    }

    public bool IsRemoteUnitDumpAsLostEnabled
    {
        get => _isRemoteUnitDumpAsLostEnabled;
        set => SetProperty(ref _isRemoteUnitDumpAsLostEnabled, value);
    }

    public bool IsRemoteUnitInstallCancelRetrieveEnabled
    {
        get => _isRemoteUnitInstallCancelRetrieveEnabled;
        set => SetProperty(ref _isRemoteUnitInstallCancelRetrieveEnabled, value);
    }

    public ItemsControlViewModel<NoticeBoardByChangeStatusOfRemoteTargetQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel> SuyonggaTotalInfoListVM
    {
        get => _suyonggaTotalInfoListVM;
        set => SetProperty(ref _suyonggaTotalInfoListVM, value);
    }

    /// <summary>
    /// When the list holds exactly one item, the getter writes the first RawItems entry straight
    /// into the field instead of using the setter. On that path no change notification is raised
    /// and MainWindowSubPanelVM is not updated. Otherwise it returns whatever the setter last
    /// stored.
    /// </summary>
    public SuyonggaTotalInfoDtoViewModel SelectedSuyongga
    {
        get
        {
            if (HasSingleSuyongga)
            {
                _selectedSuyongga = SuyonggaTotalInfoListVM.RawItems.First();
            }

            return _selectedSuyongga;
        }
        set
        {
            // Only a value different from the current one reaches the sub panel, so reselecting
            // the same row does not push it again.
            if (SetProperty(ref _selectedSuyongga, value))
            {
                MainVM.MainWindowSubPanelVM.SuyonggaTotalInfo = _selectedSuyongga;
            }
        }
    }

    public bool HasSingleSuyongga
    {
        get
        {
            // Computed from Items.Count on every read and cached in the field only for that read;
            // no change notification is raised when the count changes, and the same holds for
            // HasNoSuyongga below.
            _hasSingleSuyongga = SuyonggaTotalInfoListVM.Items.Count == 1;
            return _hasSingleSuyongga;
        }
    }

    public bool HasNoSuyongga => SuyonggaTotalInfoListVM.Items.Count <= 0;

    /// <summary>
    /// Set by QueryAsync before the first-page query runs and refreshed from the list's
    /// PageQueryDelegateParameter whenever ItemsLoaded fires.
    /// </summary>
    public PaginationQueryItemViewModel<NoticeBoardByChangeStatusOfRemoteTargetQueryParameterDtoViewModel> LastPageQueryParam
    {
        get => _lastPageQueryParam;
        set => SetProperty(ref _lastPageQueryParam, value);
    }

    public DorleZo.ItemsControlViewModel<object, DataColumnItem> DataGridColumnFilterListVM
    {
        get => _dataGridColumnFilterListVM;
        set => SetProperty(ref _dataGridColumnFilterListVM, value);
    }

    /// <summary>
    /// Rebuilt by the column filter list's ItemCheckedChanged handler from the checked items'
    /// ColumnType values.
    /// </summary>
    public IEnumerable<DataColumnType> CheckedDataGridColumnTypeList
    {
        get => _checkedDataGridColumnTypeList;
        set => SetProperty(ref _checkedDataGridColumnTypeList, value);
    }

    public List<Dictionary<string, string>> dics { get => _dics; set => SetProperty(ref _dics, value); }

    /// <summary>
    /// Each command is built once with the ?? pattern and the same instance is returned on every
    /// later read. NotifyCanExecuteChanged is called only on the apply-interest command, through
    /// its backing field, in LoadAsync and BookMarkStatusChanged.
    /// </summary>
    public ICommand SelectColumnCommand => _selectColumnCommand ?? (_selectColumnCommand = new RelayCommand<object>(OnSelectColumn, CanSelectColumn));

    public ICommand ApplyInterestSuyonggaCommand => _applyInterestSuyonggaCommand ?? (_applyInterestSuyonggaCommand = new RelayCommand<object>(OnApplyInterestSuyongga, CanApplyInterestSuyongga));

    public ICommand ShowMemoCommand => _showMemoCommand ?? (_showMemoCommand = new RelayCommand<object>(OnShowMemo, CanShowMemo));

    public ICommand ExcelExportCommand => _excelExportCommand ?? (_excelExportCommand = new RelayCommand<object>(OnExcelExport, CanExcelExport));

    public ICommand QueryCommand => _queryCommand ?? (_queryCommand = new RelayCommand<object>(OnQuery, CanQuery));

    public ICommand MeterHistoryByDayPerSuyonggaCommand => _meterHistoryByDayPerSuyonggaCommand ?? (_meterHistoryByDayPerSuyonggaCommand = new RelayCommand<object>(OnMeterHistoryByDayPerSuyongga, CanMeterHistoryByDayPerSuyongga));

    public ICommand RegisterMemoCommand => _registerMemoCommand ?? (_registerMemoCommand = new RelayCommand<object>(OnRegisterMemo, CanRegisterMemo));

    public ICommand RegisterASCommand => _registerASCommand ?? (_registerASCommand = new RelayCommand<object>(OnRegisterAS, CanRegisterAS));

    public ICommand RegisterASHistoryCommand => _registerASHistoryCommand ?? (_registerASHistoryCommand = new RelayCommand<object>(OnRegisterASHistory, CanRegisterASHistory));

    /// <summary>
    /// 컬럼선택 - 실행가능조건 확인
    /// </summary>
    /// <param name="obj"></param>
    /// <returns></returns>
    private bool CanSelectColumn(object obj)
    {
        // Column selection is always allowed; the handler still calls this check because
        // RelayCommand.Execute runs the action without consulting CanExecute.
        return true;
    }

    /// <summary>
    /// 컬럼선택
    /// </summary>
    /// <param name="obj"></param>
    private void OnSelectColumn(object obj)
    {
        try
        {
            if (!CanSelectColumn(obj))
            {
                return;
            }

            LogUtil.AddLog($"{Res.common_SelectColumn}: obj={obj}");
            LogUtil.AddLog($"ColumnSelectorVisible={ColumnSelectorVisible}");

            // Each execution flips the selector between shown and hidden, so two clicks bring it
            // back to its starting state.
            ColumnSelectorVisible = !ColumnSelectorVisible;
        }
        catch (Exception ex)
        {
            LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);
        }
    }

    /// <summary>
    /// 관심수용가 적용 - 실행가능조건 확인
    /// </summary>
    /// <param name="obj"></param>
    /// <returns></returns>
    private bool CanApplyInterestSuyongga(object obj)
    {
        // IsDirty is raised only by BookMarkStatusChanged when some row has a pending add or
        // remove, and LoadAsync clears it, so the apply command is enabled only while bookmark
        // changes are pending.
        if (IsDirty)
        {
            return true;
        }
        return false;
    }

    /// <summary>
    /// 관심수용가 적용
    /// </summary>
    /// <param name="obj"></param>
    private async void OnApplyInterestSuyongga(object obj)
    {
        // As an async void handler it cannot pass exceptions to a caller, so everything, including
        // the exception thrown for an empty target list below, ends in this catch and is only
        // logged.
        try
        {
            if (!CanApplyInterestSuyongga(obj))
            {
                return;
            }

            LogUtil.AddLog($"{Res.common_ApplyFavoriteSuyongga}: obj={obj}");

            string errorLog = null;

            // Only-remove mode sends the deletions to the server at once. When any add is pending,
            // both lists go to the 관심그룹 popup instead, which saves when its own confirm button is
            // pressed.
            if (HasOnlyRemoveItems)
            {
                // 해제 처리
                LogUtil.AddLog($"BookMark Remove Process...: Target Items = {SuyonggaInfoListToBookmarkRemove.Count()}", LogType.DEBUG);

                await RunActionInProgressAsync(async (progress) =>
                {
                    LogUtil.AddLog($"RunActionInProgressAsync:  (ThreadId: {Thread.CurrentThread.ManagedThreadId} / IsBackground: {Thread.CurrentThread.IsBackground})", LogType.DEBUG);

                    progress?.Report($"{Res.common_Delete}: {Res.common_Begin}");
                    // Enumerating the remove query here sends the rows whose BookMarkStat is still
                    // YES combined with INTERIM_REMOVE at this moment.
                    DataQueryResult<SetResponseBaseDTO<SuyonggaTotalInfoDtoViewModel>> resultResult = await MainVM.FundamentalDataSaveInterestGroupItem(SuyonggaInfoListToBookmarkRemove, SetType.DELETE);
                    RunResult queryResult = resultResult.QueryResult;
                    if (queryResult.IsSuccess)
                    {
                        IEnumerable<SuyonggaTotalInfoDtoViewModel> successList = resultResult.ResultData.SuccessList;
                        IEnumerable<SuyonggaTotalInfoDtoViewModel> failList = resultResult.ResultData.FailList;

                        LogUtil.AddLog($"successList={successList.Count()} / failList={failList.Count()}");
                        // A partial failure still continues to the reload message. For example, 5
                        // targets with 4 successes and 1 failure show an alert with both counts,
                        // and the reload still goes out.
                        if (failList.Any())
                        {
                            BeginInvoke(() => DialogManager.Alert(Overlay, $"일부 수용가 처리 실패\r\n- 성공: {successList.Count()} / 실패: {failList.Count()}"));
                        }

                        // The target list names the current menu, the last accessed menu, this
                        // board and 관심그룹. A null menu item becomes NONE, and Distinct removes
                        // repeats; for example, when the current menu is this board, the list has
                        // at most three entries. The handler registered in InitMessaging sees this
                        // board in the list and reloads the screen.
                        DataReloadRequestMessageWithTarget<MenuType> msg = new DataReloadRequestMessageWithTarget<MenuType>(
                            new List<MenuType>
                            {
                                MainVM.CurrentTotalMenuItem?.MenuID ?? MenuType.NONE,
                                MainVM.LastAccessMenuItem?.MenuID ?? MenuType.NONE,
                                MenuType.유지관리종합정보_원격대상변동현황게시판,
                                MenuType.관심그룹
                            }.Distinct().ToList(),
                            MenuType.유지관리종합정보_원격대상변동현황게시판);

                        MessagingService.SendMessage(msg);
                    }
                    else
                    {
                        // The alert text joins the query's error log, result code, display error
                        // code and reason on separate lines; progress is still reported as ended
                        // after it.
                        errorLog = $"{resultResult.ErrorLog}\r\n- {queryResult.ResultCode}({Res.common_ErrorCode}: {queryResult.ResultErrorCodeDisplay})\r\n- {queryResult.Reason}";
                        LogUtil.AddLog(errorLog, LogType.ERROR);
                        BeginInvoke(() => DialogManager.Alert(Overlay, errorLog));
                    }
                    progress?.Report($"{Res.common_Delete}: {Res.common_End}");
                }, message: Res.common_BookmarkSuyongga);
            }
            else
            {
                // Nothing happens in the else case of this check, so when neither flag is set the
                // command logs its call and does no work.
                if (ShowBookMarkGroupPopup)
                {
                    // 설정
                    IEnumerable<SuyonggaTotalInfoDtoViewModel> bookmarkTargetItems = SuyonggaInfoListToBookmarkAdd.Union(SuyonggaInfoListToBookmarkRemove);
                    // Union also drops duplicates, but a row cannot be in both lists because the
                    // two BookMarkStat values differ. An empty union throws, and the outer catch
                    // only logs it.
                    if (bookmarkTargetItems.Count() <= 0)
                    {
                        throw new TargetParameterCountException("bookmarkTargetItems count is 0");
                    }

                    // The task returned by RequestMenu below is discarded, so this method does not
                    // wait for the popup, and exceptions from that task are not caught by this try
                    // block.
                    LogUtil.AddLog($"BookMark Add/Remove Process...: Target Items = {bookmarkTargetItems.Count()}", LogType.DEBUG);

                    // 서버 업데이트는 팝업에 있는 확인버튼을 누를때 한다.
                    _ = MainVM.RequestMenu(MenuType.관심그룹, loadParam: bookmarkTargetItems, fromMenu: MenuType.유지관리종합정보_원격대상변동현황게시판);
                }
            }
        }
        catch (Exception ex)
        {
            LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);
        }
    }

    /// <summary>
    /// 메모보기 - 실행가능조건 확인
    /// </summary>
    /// <param name="obj"></param>
    /// <returns></returns>
    private bool CanShowMemo(object obj)
    {
        // Memo viewing is allowed for a non-empty collection or for a single row object; any other
        // argument, including null, disables it.
        if (obj is IEnumerable<SuyonggaTotalInfoDtoViewModel> collection && !collection.IsNullOrEmpty())
        {
            return true;
        }
        if (obj is SuyonggaTotalInfoDtoViewModel station)
        {
            return true;
        }

        return false;
    }

    /// <summary>
    /// 메모보기
    /// </summary>
    /// <param name="obj"></param>
    private async void OnShowMemo(object obj)
    {
        try
        {
            if (!CanShowMemo(obj))
            {
                return;
            }

            LogUtil.AddLog($"{Res.common_MemoShow}: obj={obj}");

            // For a collection argument, the collection only enables the path; the row actually
            // shown comes from the list's checked items. With 0 checked rows a toast asks for a
            // selection, with 2 or more a toast asks for a single item, and with exactly 1 that
            // row's memo is checked.
            if (obj is IEnumerable<SuyonggaTotalInfoDtoViewModel> collection && !collection.IsNullOrEmpty())
            {
                if (SuyonggaTotalInfoListVM.CheckedRawItems.IsNullOrEmpty())
                {
                    MainVM.ToastAsync(Res.common_NoSelectedItems, NotiLevel.NORMAL);
                }
                else if (SuyonggaTotalInfoListVM.CheckedRawItems.Count() > 1)
                {
                    MainVM.ToastAsync(Res.common_SelectSingleItemOnly, NotiLevel.NORMAL);
                }
                else
                {
                    SuyonggaTotalInfoDtoViewModel station = SuyonggaTotalInfoListVM.CheckedRawItems.FirstOrDefault();
                    // The detail board opens only when the memo is valid; otherwise a toast
                    // reports that no memo is registered.
                    if (station.SuyonggaInfo.SuyonggaMemo.IsValidSuyonggaMemo)
                    {
                        await Overlay.RequestMenu(MenuType.수용가메모게시판_상세보기, loadParam: station);
                    }
                    else
                    {
                        MainVM.ToastAsync("등록된 메모가 없습니다!", NotiLevel.NORMAL);
                    }
                }
            }
            else if (obj is SuyonggaTotalInfoDtoViewModel suyongga)
            {
                // A single row argument skips the checked-item count and uses that row directly.
                if (suyongga.SuyonggaInfo.SuyonggaMemo.IsValidSuyonggaMemo)
                {
                    await Overlay.RequestMenu(MenuType.수용가메모게시판_상세보기, loadParam: suyongga);
                }
                else
                {
                    MainVM.ToastAsync("등록된 메모가 없습니다!", NotiLevel.NORMAL);
                }
            }
            else
            {
                MainVM.ToastAsync(Res.common_NoSelectedItems, NotiLevel.NORMAL);
            }
        }
        catch (Exception ex)
        {
            LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);
        }
    }

    /// <summary>
    /// 엑셀 내보내기 - 실행가능 조건 확인
    /// </summary>
    /// <param name="obj"></param>
    /// <returns></returns>
    private bool CanExcelExport(object obj)
    {
        return true;
    }

    /// <summary>
    /// 엑셀 내보내기
    /// </summary>
    /// <param name="obj"></param>
    private async void OnExcelExport(object obj)
    {
        try
        {
            if (!CanExcelExport(obj))
            {
                return;
            }

            // An empty list stops the export before the dialog appears, so no file dialog is shown
            // for zero rows.
            if (SuyonggaTotalInfoListVM.Items.Count == 0)
            {
                MainVM.ToastAsync("조회된 이력정보가 없습니다.", NotiLevel.NORMAL);
                return;
            }

            LogUtil.AddLog($"{Res.common_Excel} 내보내기: obj={obj}");

            // Both export paths append to this new list. Replacing it raises a change
            // notification, but the later Add calls do not.
            dics = new List<Dictionary<string, string>>();

            DialogReturnType? result = DialogManager.ConfirmAlt(Overlay, NorveVio.Localization.Res.app_ExcelExportTypeQuestion,
                isDefault: false, altButtonTextList: ["현재", "전체", "취소"]);
            // The ConfirmAlt buttons map in order to OK for the current page, Apply for
            // everything and the remaining result for cancel. The cancel case falls through and
            // nothing is exported.
            if (result.Value == DialogReturnType.OK)
            {
                // An empty path, as returned when the save dialog is cancelled, ends the export
                // before any work starts.
                string filepath = ObvoTo.UtilExcel.OpenExcelSaveDialog("유지관리종합정보_원격대상변동현황게시판_현재");
                if (string.IsNullOrEmpty(filepath))
                {
                    return;
                }

                // The current export uses only the rows already loaded in Items. After building
                // them on a worker thread it sorts them descending by the value of each row's
                // second enumerated pair, compared as strings, so "9" comes before "10". Each row
                // therefore needs at least two pairs.
                await MainVM.RunActionInProgressAsync(async (progress) =>
                {
                    LogUtil.AddLog($"RunActionInProgressAsync:  (ThreadId: {Thread.CurrentThread.ManagedThreadId} / IsBackground: {Thread.CurrentThread.IsBackground})", LogType.DEBUG);

                    progress?.Report($"{Res.common_Excel}: {Res.common_Begin}");

                    await Task.Run(() =>
                    {
                        // Each row gets the fixed columns first, then one pair per column checked
                        // in the column selector, taken as the first pair CheckColumnByDic
                        // returns.
                        foreach (SuyonggaTotalInfoDtoViewModel row in SuyonggaTotalInfoListVM.Items.Select(c => c.Payload))
                        {
                            Dictionary<string, string> dic = new Dictionary<string, string>();

                            ExcelConvertManager.FixColumnAdd(MenuType.유지관리종합정보_원격대상변동현황게시판, dic, row);

                            // ColumnSelectorVM was given the same DataGridColumnFilterListVM
                            // instance in the constructor, so the columns checked in the selector
                            // are the ones exported.
                            if (ColumnSelectorVM != null)
                            {
                                dic.AddRange(ColumnSelectorVM.DataGridColumnFilterListVM.CheckedItems
                                    .Select(i => ExcelConvertManager.CheckColumnByDic(i.Payload, row).FirstOrDefault()));
                            }

                            dics.Add(dic);
                        }

                    });

                    // DataTable 생성
                    DataTable dt = ObvoTo.UtilExcel.ConvertToDataTable(dics.OrderByDescending(c => c.ToList()[1].Value).ToList());
                    Dictionary<string, string> parameters = new Dictionary<string, string>();
                    // The period heading is the filter's start and end dates, each formatted
                    // yyyy-MM-dd and joined by a hyphen, giving text shaped like
                    // yyyy-MM-dd-yyyy-MM-dd.
                    parameters.Add("조회기간", QueryParameterVM.QueryFilterVM.CurrentQueryFilterItem.StartDate.ToString("yyyy-MM-dd") + "-" + QueryParameterVM.QueryFilterVM.CurrentQueryFilterItem.EndDate.ToString("yyyy-MM-dd"));

                    ObvoTo.UtilExcel.PagingExcelExport(filepath, "유지관리종합정보_원격대상변동현황게시판", parameters, dt);

                    progress?.Report($"{Res.common_Excel}: {Res.common_End}");

                }, message: "");
            }
            else if (result.Value == DialogReturnType.APPLY)
            {
                // The full export uses its own suggested file name; a cancelled dialog ends it the
                // same way as the current export.
                string filepath = ObvoTo.UtilExcel.OpenExcelSaveDialog("유지관리종합정보_원격대상변동현황게시판_전체");
                if (string.IsNullOrEmpty(filepath))
                {
                    return;
                }

                await MainVM.RunActionInProgressAsync(async (progress) =>
                {
                    LogUtil.AddLog($"RunActionInProgressAsync:  (ThreadId: {Thread.CurrentThread.ManagedThreadId} / IsBackground: {Thread.CurrentThread.IsBackground})", LogType.DEBUG);

                    progress?.Report(Res.common_Begin ?? "");

                    // 최대 500건으로 조회하여 가공..
                    int totalpage = (int)Math.Ceiling(SuyonggaTotalInfoListVM.TotalItemsCount / (double)500);

                    // The page count rounds up. For example, a TotalItemsCount of 1234 gives
                    // ceil(2.468) = 3, so pages 1, 2 and 3 are fetched at 500 rows each. A count
                    // of 0 gives no pages, and an empty table is still converted and saved.
                    foreach (int i in Enumerable.Range(1, totalpage))
                    {
                        // Each page query takes its filters from the live QueryParameterVM, while
                        // the page count comes from the last list query. Filter edits made after
                        // the list query therefore change which rows the export fetches.
                        PaginationQueryItemViewModel<NoticeBoardByChangeStatusOfRemoteTargetQueryParameterDtoViewModel> queryparam = new PaginationQueryItemViewModel<NoticeBoardByChangeStatusOfRemoteTargetQueryParameterDtoViewModel>(PageMoveType.FirstPage, 0, i, 500, QueryParameterVM)
                        {
                            AsAsync = true,
                        };

                        progress?.Report($"엑셀 출력자료 조회중 {i}/{totalpage}");
                        DataQueryResult<PaginationQueryResultItemViewModel<SuyonggaTotalInfoDtoViewModel>> queryResult = await MainVM.DataQueryMaintenanceManagementNoticeBoardByChangeStatusOfRemoteTarget(queryparam);
                        // A failed page stops the export and is reported in an alert, so no
                        // incomplete file is written.
                        if (queryResult.QueryResult.IsSuccess)
                        {
                            IEnumerable<SuyonggaTotalInfoDtoViewModel> result = queryResult.ResultData.Items;

                            LogUtil.AddLog("End Excel Export 서버조회종료 / 가공시작: " + DateTime.Now.ToString("HH:mm:ss") + ")", LogType.ERROR);

                            // An empty page adds no rows, and the loop continues with the next
                            // page.
                            if (!result.IsNullOrEmpty())
                            {
                                await Task.Run(() =>
                                {
                                    foreach (SuyonggaTotalInfoDtoViewModel row in result)
                                    {
                                        Dictionary<string, string> dic = new Dictionary<string, string>();

                                        ExcelConvertManager.FixColumnAdd(MenuType.유지관리종합정보_원격대상변동현황게시판, dic, row);

                                        if (ColumnSelectorVM != null)
                                        {
                                            dic.AddRange(ColumnSelectorVM.DataGridColumnFilterListVM.CheckedItems
                                                .Select(i => ExcelConvertManager.CheckColumnByDic(i.Payload, row).FirstOrDefault()));
                                        }


                                        dics.Add(dic);
                                    }
                                });
                            }
                        }
                        else
                        {
                            // The return below leaves only the progress lambda; rows collected
                            // from earlier pages stay in dics until the next export replaces the
                            // list.
                            RunResult runResult = queryResult.QueryResult;
                            string errorLog = $"{queryResult.ErrorLog}\r\n- {runResult.ResultCode}({Res.common_ErrorCode}: {runResult.ResultErrorCodeDisplay})\r\n- {runResult.Reason}";
                            LogUtil.AddLog(errorLog, LogType.ERROR);
                            BeginInvoke(() => DialogManager.Alert(Overlay, errorLog));
                            return;
                        }
                        // Pauses 100 ms after each page, so a 3-page export spends about 300 ms
                        // waiting in addition to the queries.
                        await Task.Delay(100);
                    }

                    progress?.Report("엑셀파일로 저장중...");
                    await Task.Delay(10);

                    // Unlike the current-page export, these rows are not sorted; they keep the
                    // order in which the server pages returned them.
                    DataTable dt = await ObvoTo.UtilExcel.ConvertToDataTableAsync(dics);
                    Dictionary<string, string> parameters = new Dictionary<string, string>();
                    parameters.Add("조회기간", QueryParameterVM.QueryFilterVM.CurrentQueryFilterItem.StartDate.ToString("yyyy-MM-dd") + "-" + QueryParameterVM.QueryFilterVM.CurrentQueryFilterItem.EndDate.ToString("yyyy-MM-dd"));
                    await ObvoTo.UtilExcel.AllRowExcelExport(dt, filepath, "유지관리종합정보_원격대상변동현황게시판", parameters);

                }, message: "");
            }
        }
        catch (Exception ex)
        {
            LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);
        }
    }

    /// <summary>
    /// 조회 - 실행 가능조건 판단
    /// </summary>
    /// <param name="obj"></param>
    /// <returns></returns>
    private bool CanQuery(object obj)
    {
        return true;
    }

    /// <summary>
    /// 조회
    /// </summary>
    /// <param name="obj"></param>
    private async void OnQuery(object obj)
    {
        try
        {
            if (!CanQuery(obj))
            {
                return;
            }

            LogUtil.AddLog($"조회: obj={obj}");

            // QueryAsync catches and logs its own failures, so this catch sees only exceptions
            // raised outside it.
            await QueryAsync(QueryParameterVM);
        }
        catch (Exception ex)
        {
            LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);
        }
    }

    /// <summary>
    /// 일단위 수용가 검침이력 - 실행가능조건 확인
    /// </summary>
    /// <param name="obj"></param>
    /// <returns></returns>
    private bool CanMeterHistoryByDayPerSuyongga(object obj)
    {
        // Enabled only for a non-empty collection argument; a single row object does not enable
        // this command.
        if (obj is IEnumerable<SuyonggaTotalInfoDtoViewModel> collection && !collection.IsNullOrEmpty())
        {
            return true;
        }

        return false;
    }

    /// <summary>
    /// 일단위 수용가 검침이력
    /// </summary>
    /// <param name="obj"></param>
    private async void OnMeterHistoryByDayPerSuyongga(object obj)
    {
        try
        {
            if (!CanMeterHistoryByDayPerSuyongga(obj))
            {
                return;
            }

            LogUtil.AddLog($"일단위 수용가 검침이력: obj={obj}");

            // As with memo viewing, the argument only enables the path; exactly one checked row is
            // needed. With 0 or with 2 or more checked rows, a toast is shown instead.
            if (SuyonggaTotalInfoListVM.CheckedRawItems.IsNullOrEmpty())
            {
                MainVM.ToastAsync(Res.common_NoSelectedItems, NotiLevel.NORMAL);
            }
            else if (SuyonggaTotalInfoListVM.CheckedRawItems.Count() > 1)
            {
                MainVM.ToastAsync(Res.common_SelectSingleItemOnly, NotiLevel.NORMAL);
            }
            else
            {
                SuyonggaTotalInfoDtoViewModel station = SuyonggaTotalInfoListVM.CheckedRawItems.FirstOrDefault();

                // The target menu receives every raw row plus the chosen one as its selection.
                OverallBySuyonggaQueryParameterDtoViewModel queryParam = new OverallBySuyonggaQueryParameterDtoViewModel(null)
                {
                    SuyonggaTotalInfoList = SuyonggaTotalInfoListVM.RawItems,
                    SelectedSuyonggaInfo = station,
                };
                QueryFilterBaseDtoViewModel qParam = QueryParameterVM.QueryFilterVM.CurrentQueryFilterItem;
                // Only the start and end dates are copied from the current query filter onto the
                // new filter item; the constructor arguments are passed as they stand.
                // CellDoubleClick builds the same parameter, so the two must be changed together.
                queryParam.QueryFilterVM.ExtraInfoDeliveryQueryFilterItem = new QueryFilterBaseDtoViewModel(2020,
                    2035, 1, 12, true)
                {
                    StartDate = qParam.StartDate,
                    EndDate = qParam.EndDate,
                };

                await Overlay.RequestMenu(MenuType.수용가별종합정보, loadParam: queryParam);
            }
        }
        catch (Exception ex)
        {
            LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);
        }
    }

    /// <summary>
    /// 메모 등록 - 실행가능조건 확인
    /// </summary>
    /// <param name="obj"></param>
    /// <returns></returns>
    private bool CanRegisterMemo(object obj)
    {
        if (obj is IEnumerable<SuyonggaTotalInfoDtoViewModel> collection && !collection.IsNullOrEmpty())
        {
            return true;
        }

        return false;
    }

    /// <summary>
    /// 메모 등록
    /// </summary>
    /// <param name="obj"></param>
    private async void OnRegisterMemo(object obj)
    {
        try
        {
            if (!CanRegisterMemo(obj))
            {
                return;
            }

            LogUtil.AddLog($"메모등록: obj={obj}");

            // The whole argument collection is passed to the memo registration menu, so several
            // rows can get a memo in one step.
            if (obj is IEnumerable<SuyonggaTotalInfoDtoViewModel> collection)
            {
                await Overlay.RequestMenu(MenuType.수용가메모게시판_등록, loadParam: collection);
            }
            else
            {
                Overlay.ToastAsync(Res.common_NoSelectedItems, NotiLevel.NORMAL);
            }
        }
        catch (Exception ex)
        {
            LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);
        }
    }

    /// <summary>
    /// AS접수 - 실행가능조건 확인
    /// </summary>
    /// <param name="obj"></param>
    /// <returns></returns>
    private bool CanRegisterAS(object obj)
    {
        if (obj is IEnumerable<SuyonggaTotalInfoDtoViewModel> collection && !collection.IsNullOrEmpty())
        {
            return true;
        }

        return false;
    }

    /// <summary>
    /// AS접수
    /// </summary>
    /// <param name="obj"></param>
    private async void OnRegisterAS(object obj)
    {
        try
        {
            if (!CanRegisterAS(obj))
            {
                return;
            }

            LogUtil.AddLog($"AS접수: obj={obj}");

            // The empty check here repeats the gate in CanRegisterAS, so a direct Execute call
            // with an empty collection also ends in a toast.
            if (obj is IEnumerable<SuyonggaTotalInfoDtoViewModel> collection)
            {
                if (collection.IsNullOrEmpty())
                {
                    Overlay.ToastAsync(Res.common_NoSelectedItems, NotiLevel.NORMAL);
                    return;
                }

                // The menu receives a tuple of the selected rows and EditModeType.NEW.
                await Overlay.RequestMenu(MenuType.AS요청게시판_접수, loadParam: (collection, EditModeType.NEW));
            }
            else
            {
                Overlay.ToastAsync(Res.common_NoSelectedItems, NotiLevel.NORMAL);
            }
        }
        catch (Exception ex)
        {
            LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);
        }
    }

    /// <summary>
    /// AS이력등록 - 실행가능조건 확인
    /// </summary>
    /// <param name="obj"></param>
    /// <returns></returns>
    private bool CanRegisterASHistory(object obj)
    {
        if (obj is IEnumerable<SuyonggaTotalInfoDtoViewModel> collection && !collection.IsNullOrEmpty())
        {
            return true;
        }

        return false;
    }

    /// <summary>
    /// AS이력등록
    /// </summary>
    /// <param name="obj"></param>
    private async void OnRegisterASHistory(object obj)
    {
        try
        {
            if (!CanRegisterASHistory(obj))
            {
                return;
            }

            LogUtil.AddLog($"AS이력등록: obj={obj}");

            if (obj is IEnumerable<SuyonggaTotalInfoDtoViewModel> collection)
            {
                if (collection.IsNullOrEmpty())
                {
                    Overlay.ToastAsync(Res.common_NoSelectedItems, NotiLevel.NORMAL);
                    return;
                }

                // AS history takes exactly one row. For example, 3 selected rows give the
                // single-item toast, and nothing opens.
                if (collection.Count() > 1)
                {
                    MainVM.ToastAsync(Res.common_SelectSingleItemOnly, NotiLevel.NORMAL);
                    return;
                }

                await Overlay.RequestMenu(MenuType.AS요청게시판_이력등록, loadParam: (collection, EditModeType.NEW));
            }
            else
            {
                Overlay.ToastAsync(Res.common_NoSelectedItems, NotiLevel.NORMAL);
            }
        }
        catch (Exception ex)
        {
            LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);
        }
    }

    /// <summary>
    /// Builds the column chooser list for a filter target from
    /// MainVM.AppConfig.DataGridColumnFilteListDict. A missing key throws, the catch logs it, and
    /// the method returns an empty list view model with no parent.
    /// </summary>
    public DorleZo.ItemsControlViewModel<object, DataColumnItem> CreateDataGridColumnFilterListViewModel(DataGridColumnFilterTarget filterTarget)
    {
        try
        {
            // 화면별 컬럼 필터링 목록
            DorleZo.ItemsControlViewModel<object, DataColumnItem>? listVM = new DorleZo.ItemsControlViewModel<object, DataColumnItem>(null);

            // 전체 목록
            listVM = new DorleZo.ItemsControlViewModel<object, DataColumnItem>(this)
            {
                GetItemDisplayNameDelegate = item => item.ColumnName,
                GetItemCategoryDelegate = item => item.ColumnGroup,
            };
            // Filters the column list by a case-insensitive substring of ColumnName, in the same
            // way as the Suyongga list filter.
            listVM.Filter = (obj) =>
            {
                if (obj is DataColumnItem item)
                {
                    string keyword = listVM.SearchKeyword;
                    if (string.IsNullOrWhiteSpace(keyword))
                    {
                        // 검색 키워드가 없으면 항상 통과
                        return true;
                    }
                    keyword = keyword.ToLower();

                    return item.ColumnName.ToLower().Contains(keyword);
                }
                return true;
            };
            listVM.InitiaizeVM();

            // Each check change rewrites IsSelected on the shared AppConfig column items. A fixed
            // column is always selected, and any other column is selected only when its type is
            // checked. For example, fixed A, checked B and unchecked C end as true, true and
            // false.
            listVM.ItemCheckedChanged += (sender, e) =>
            {
                CheckedDataGridColumnTypeList = listVM?.CheckedItems.Select(i => i.Payload).Select(i => i.ColumnType).ToList();

                foreach (DataColumnItem item in MainVM.AppConfig.DataGridColumnFilteListDict[filterTarget])
                {
                    if (item.IsFixedSelected || CheckedDataGridColumnTypeList.Contains(item.ColumnType))
                    {
                        item.IsSelected = true;
                    }
                    else
                    {
                        item.IsSelected = false;
                    }
                }

                // The two counts are used only for the log line.
                var selItems = listVM.Items.Where(i => i.IsSelected == true).Count();
                var notSelItemsCount = listVM.Items.Where(i => i.IsSelected == false).Count();

                LogUtil.AddLog($"ItemCheckedChanged / {e.Items.Count()} / selItemsCount ={selItems} / notSelItemsCount={notSelItemsCount}");

                // The list's information text shows the display names of the checked columns,
                // joined by AggregatedPrint.
                listVM.PaginationInfo = listVM.CheckedItems.Select(i => i.DisplayName).AggregatedPrint();
            };

            // 개인설정 기본
            List<DataColumnItem> dataGridColumnFilterList = MainVM.AppConfig.DataGridColumnFilteListDict[filterTarget];
            // The list is loaded from the configured columns first, and then each loaded item
            // takes IsSelected from the configured item with the same ColumnType.
            if (!dataGridColumnFilterList.IsNullOrEmpty())
            {
                // A) 전체 목록을 먼저 로드
                listVM.LoadData(dataGridColumnFilterList, false, true);

                // B) payload == false 인 항목을 전체 목록에서 체크 해제
                foreach (var srcVM in listVM.Items)
                {
                    // 같은 대상을 찾으면 체크해제
                    foreach (var resItem in dataGridColumnFilterList)
                    {
                        // Both the payload and the view-model wrapper get the configured
                        // IsSelected, so the grid's check state and the stored configuration start
                        // out equal.
                        if (resItem.ColumnType == srcVM.Payload.ColumnType)
                        {
                            // 원본 객체 / View 객체 둘다 수정한다. 
                            srcVM.Payload.IsSelected = srcVM.IsSelected = resItem.IsSelected;
                        }
                    }
                }
            }
            else
            {
                // An empty configuration leaves the list empty, and it is still returned.
                LogUtil.AddLog("DataGridColumnFilterList is NULL or EMPTY", LogType.ERROR);
            }

            return listVM;
        }
        catch (Exception ex)
        {
            LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);
        }
        return new DorleZo.ItemsControlViewModel<object, DataColumnItem>(null);
    }

    public override void InitiaizeVM([CallerMemberName] string caller = "")
    {
        base.InitiaizeVM(caller);
    }

    /// <summary>
    /// 조회로직
    /// </summary>
    /// <param name="loadParam"></param>
    /// <returns></returns>
    public override async Task LoadAsync(object loadParam = null, [CallerMemberName] string caller = "")
    {
        // The base load runs first; the dirty state is reset afterwards so bookmark changes from
        // before the reload no longer count.
        await base.LoadAsync(loadParam, caller);

        IsDirtyMessageList = Enumerable.Empty<string>();
        IsDirty = false;

        // Re-evaluates the apply command now that IsDirty is false, which disables it.
        _applyInterestSuyonggaCommand?.NotifyCanExecuteChanged();

        if (MenuSetting == null)
        {
            MenuSetting = new SettingByMenu();
        }

        // A MenuType parameter marks the first entry into the menu: both the summary and the list
        // are queried, the list with QueryParameterVM.
        if (loadParam is MenuType)
        {
            LogUtil.AddLog($"메뉴 초기 진입");

            await QuerySummaryAsync(SummaryVM);
            await QueryAsync(QueryParameterVM);
        }
        else
        {
            // Any other parameter refreshes only the summary, then queries the list with that
            // parameter when it is not null. A parameter of the wrong type ends in QueryAsync's
            // type-mismatch alert.
            await QuerySummaryAsync(SummaryVM);

            if (loadParam != null)
            {
                await QueryAsync(loadParam);
            }
        }

        if (!string.IsNullOrWhiteSpace(LogStr))
        {
            LogUtil.AddLog(LogStr, LogType.ERROR);
            DialogManager.Alert(Overlay, LogStr);
        }

        if (!string.IsNullOrWhiteSpace(LogStr))
        {
            LogUtil.AddLog(LogStr, LogType.ERROR);
            DialogManager.Alert(Overlay, LogStr);
        }
    }

    public override async Task ReLoadAsync(object loadParam = null, [CallerMemberName] string caller = "")
    {
        // This passes the LoadParam property, not the argument.
        await base.ReLoadAsync(LoadParam, caller);
    }

    public override void InitMessaging([CallerMemberName] string caller = "")
    {
        base.InitMessaging(caller);

        // Uses the shared MessagingManager instance, which Dispose later uses to unregister both
        // message types.
        MessagingService = MessagingManager.Instance;

        MessagingService.RegisterMessage<DataReloadRequestMessageWithTarget<MenuType>>(
            this,
            async (recipient, message) =>
            {
                LogUtil.AddLog($"recipient={recipient} / sender={message.Sender} / message={message} / ClassInstanceID={ClassInstanceID}");

                // Reloads only when the message's target list contains this board, as in the
                // message sent after a bookmark removal.
                if (message != null && message.TargetList.Contains(MenuType.유지관리종합정보_원격대상변동현황게시판))
                {
                    await ReLoadAsync(caller: nameof(InitMessaging));
                }
            });

        MessagingService.RegisterMessage<MultiItemsSelectedMessage<SuyonggaTotalInfoDtoViewModel, MenuType>>(
            this,
            async (recipient, message) =>
            {
                // The selection message is only logged; no state changes.
                LogUtil.AddLog($"recipient={recipient} / sender={message.Sender} / message={message} / ClassInstanceID={ClassInstanceID}");
            });
    }

    protected override void OnCloseRequested()
    {
        base.OnCloseRequested();
    }

    public override void Destroyed()
    {
        // Dispose runs before base.Destroyed, so the handlers and message registrations are
        // removed before the base teardown.
        Dispose();

        base.Destroyed();
    }

    #region Tools DataGrid 이벤트 핸들링
    private void RunCompleted(object? sender, RunResultEventArgs e)
    {
        LogUtil.AddLog($"RunCompleted /  ThreadId={Thread.CurrentThread.ManagedThreadId} / IsBackground={Thread.CurrentThread.IsBackground}");

        RunResult result = e.RunResult;
        // A failed run shows its Reason in an alert posted through BeginInvoke; a successful run
        // does nothing here.
        if (!result.IsSuccess)
        {
            string errLog = null;
            errLog = result.Reason;
            BeginInvoke(() => DialogManager.Alert(Overlay, errLog));
        }
    }

    private void ItemsLoaded(object? sender, EventArgs e)
    {
        LogUtil.AddLog($"ItemsLoaded / {SuyonggaTotalInfoListVM.SelectionMode} /  ThreadId={Thread.CurrentThread.ManagedThreadId} / IsBackground={Thread.CurrentThread.IsBackground}");

        if (SuyonggaTotalInfoListVM != null)
        {
            int itemsCount = SuyonggaTotalInfoListVM.Items.Count();

            // Keeps the last page parameter the list itself used, so LastPageQueryParam follows
            // the grid's own paging as well as QueryAsync.
            if (SuyonggaTotalInfoListVM.PageQueryDelegateParameter != null)
            {
                LastPageQueryParam = SuyonggaTotalInfoListVM.PageQueryDelegateParameter;
            }

            // The information text shows the loaded count, followed by "AttachedData" when the
            // list carries attached data.
            SuyonggaTotalInfoListVM.PaginationInfo = $"신규 데이터 로드: {itemsCount}항목 / {(SuyonggaTotalInfoListVM.AttachedData != null ? "AttachedData" : null)} ";
        }
    }

    private void ItemCollectionChanged(object? sender, NotifyCollectionChangedEventArgs e)
    {
        ListCollectionView listCollectionView = SuyonggaTotalInfoListVM.ItemCollectionView;
        if (listCollectionView != null)
        {
            LogUtil.AddLog($"ItemCollectionChanged / Total Count: {listCollectionView.Count} / Action: {e.Action} / OldItems: {e.OldItems?.Count} / NewItems: {e.NewItems?.Count} / ThreadId={Thread.CurrentThread.ManagedThreadId} / IsBackground={Thread.CurrentThread.IsBackground}");
        }
    }

    private void ItemSelectionChanged(object? sender, ItemsControlViewModel<NoticeBoardByChangeStatusOfRemoteTargetQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>.ItemSelectionChangedEventArgs e)
    {
        LogUtil.AddLog($"ItemSelectionChanged / {SuyonggaTotalInfoListVM.SelectionMode} / {e.Items.Count()} / ThreadId={Thread.CurrentThread.ManagedThreadId} / IsBackground={Thread.CurrentThread.IsBackground}");

        // Only the first changed item is used; an empty selection change leaves SelectedSuyongga
        // unchanged.
        SelectableItemViewModel<SuyonggaTotalInfoDtoViewModel> current = e.Items.FirstOrDefault();
        if (current != null)
        {
            SuyonggaTotalInfoListVM.PaginationInfo = $"{current.Payload.SuyonggaInfo.SuyonggaTitle}/{current.Payload.SuyonggaInfo.MeterManId}";
            SelectedSuyongga = current.Payload;
        }
    }

    private void ItemCheckedChanged(object? sender, ItemsControlViewModel<NoticeBoardByChangeStatusOfRemoteTargetQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>.ItemSelectionChangedEventArgs e)
    {
        LogUtil.AddLog($"ItemCheckedChanged / {e.Items.Count()} / ManagedThreadId={Thread.CurrentThread.ManagedThreadId}  / IsBackground={Thread.CurrentThread.IsBackground}");

        SuyonggaTotalInfoListVM.PaginationInfo = SuyonggaTotalInfoListVM.CheckedItems.Select(i => i.Payload.SuyonggaInfo.SuyonggaTitle).AggregatedPrint();
    }

    private void SelectedCellCollectionChanged(object? sender, ItemsControlViewModel<NoticeBoardByChangeStatusOfRemoteTargetQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>.CellSelectionChangedEventArgs e)
    {
        LogUtil.AddLog($"SelectedCellCollectionChanged / {SuyonggaTotalInfoListVM.SelectionMode} / {SuyonggaTotalInfoListVM.SelectionUnit} / {e.Cells.Count()} / ThreadId={Thread.CurrentThread.ManagedThreadId} / IsBackground={Thread.CurrentThread.IsBackground}");

        int displayIndex = -1;
        bool isFrozen = false;
        string displanName = null;

        SelectableItemViewModel<SuyonggaTotalInfoDtoViewModel> item = null;

        DataGridCellInfo cellInfo = SuyonggaTotalInfoListVM.CurrentCell;

        // An invalid current cell leaves the row null and the column values at their defaults,
        // which are used only in the log.
        if (cellInfo.IsValid)
        {
            DataGridColumn col = cellInfo.Column;
            item = cellInfo.Item as SelectableItemViewModel<SuyonggaTotalInfoDtoViewModel>;
            isFrozen = col.IsFrozen;
            displayIndex = col.DisplayIndex;
            displanName = col.Header?.ToString() ?? "TemplateCol";

            LogUtil.AddLog($"Selected DataGridCell:  displayIndex={displayIndex} / displanName={displanName} / isFrozen={isFrozen}");
        }

        // Only in cell selection mode does the current cell's row become SelectedSuyongga; a cell
        // that is not in a row wrapper sets it to null. In row mode this handler only logs.
        if (SuyonggaTotalInfoListVM.SelectionUnit == DataGridSelectionUnit.Cell)
        {
            SelectedSuyongga = item?.Payload;
        }
    }

    private async void CellDoubleClick(object sender, ItemsControlViewModel<NoticeBoardByChangeStatusOfRemoteTargetQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>.CellDoubleClickEventArgs e)
    {
        LogUtil.AddLog($"CellDoubleClick / {SuyonggaTotalInfoListVM.SelectionMode} / {SuyonggaTotalInfoListVM.SelectionUnit} / {e.Cells.Count()} / ThreadId={Thread.CurrentThread.ManagedThreadId} / IsBackground={Thread.CurrentThread.IsBackground}");

        SuyonggaTotalInfoDtoViewModel item = e.RowItem;

        var cell = e.Cells.FirstOrDefault();
        var col = cell.Column;
        var _isFrozen = col.IsFrozen;
        var _displayIndex = col.DisplayIndex;
        object _displanName = col.Header ?? "TemplateCol";

        LogUtil.AddLog($"Selected Cell By DoubleClick:  displayIndex={_displayIndex} / displanName={_displanName} / isFrozen={_isFrozen}");

        // A double-click on a row opens 수용가별종합정보 with the same parameter shape that
        // OnMeterHistoryByDayPerSuyongga builds, but with the clicked row as the selection.
        if (item != null)
        {
            LogUtil.AddLog("Selected RowItem By DoubleClick:  SuyName=" + item?.SuyonggaInfo.SuyName);

            OverallBySuyonggaQueryParameterDtoViewModel queryParam = new OverallBySuyonggaQueryParameterDtoViewModel(null)
            {
                SuyonggaTotalInfoList = SuyonggaTotalInfoListVM.RawItems,
                SelectedSuyonggaInfo = item,
            };
            QueryFilterBaseDtoViewModel qParam = QueryParameterVM.QueryFilterVM.CurrentQueryFilterItem;
            queryParam.QueryFilterVM.ExtraInfoDeliveryQueryFilterItem = new QueryFilterBaseDtoViewModel(2020,
                2035, 1, 12, true)
            {
                StartDate = qParam.StartDate,
                EndDate = qParam.EndDate,
            };

            await Overlay.RequestMenu(MenuType.수용가별종합정보, loadParam: queryParam);
        }
    }

    private void BookMarkStatusChanged(object? sender, BookMarkStatusChangedEventArgs e)
    {
        // This reads SelectedItem only for the log line below; it may be null when the toggled row
        // was not selected first.
        SuyonggaTotalInfoDtoViewModel item = SuyonggaTotalInfoListVM.SelectedItem?.Payload;
        bool assignBookmarkGroup = e.AssignBookmarkGroup;

        LogUtil.AddLog($"BookMarkStatusChanged:  IsBookmarked={item?.SuyonggaInfo.IsBookmarked} / BookMarkStat={item?.SuyonggaInfo.BookMarkStat} / e.BookMarkStat={e.BookMarkStat} / e.AssignBookmarkGroup={assignBookmarkGroup} / ThreadId={Thread.CurrentThread.ManagedThreadId} / IsBackground={Thread.CurrentThread.IsBackground}");

        // The equality checks match exact flag combinations: NO with INTERIM_ADD for a pending
        // add, and YES with INTERIM_REMOVE for a pending remove. A status carrying any other extra
        // bit does not count.
        base.IsDirty = SuyonggaTotalInfoListVM.RawItems
            .Any(i => i.SuyonggaInfo.BookMarkStat == (BookMarkStatus.NO | BookMarkStatus.INTERIM_ADD) ||
                i.SuyonggaInfo.BookMarkStat == (BookMarkStatus.YES | BookMarkStatus.INTERIM_REMOVE));

        if (base.IsDirty)
        {
            // The add list is assigned before the remove list because the remove setter reads the
            // popup flag that the add setter has just set.
            int count = SuyonggaTotalInfoListVM.RawItems
            .Count(i => i.SuyonggaInfo.BookMarkStat == (BookMarkStatus.NO | BookMarkStatus.INTERIM_ADD) ||
                i.SuyonggaInfo.BookMarkStat == (BookMarkStatus.YES | BookMarkStatus.INTERIM_REMOVE));

            // 관심수용가 추가
            SuyonggaInfoListToBookmarkAdd = SuyonggaTotalInfoListVM.RawItems
                .Where(i => i.SuyonggaInfo.BookMarkStat == (BookMarkStatus.NO | BookMarkStatus.INTERIM_ADD));
            int addCount = SuyonggaInfoListToBookmarkAdd.Count();

            // 관심수용가 제거
            SuyonggaInfoListToBookmarkRemove = SuyonggaTotalInfoListVM.RawItems
                .Where(i => i.SuyonggaInfo.BookMarkStat == (BookMarkStatus.YES | BookMarkStatus.INTERIM_REMOVE));
            int removeCount = SuyonggaInfoListToBookmarkRemove.Count();

            List<string> messages = new List<string>();
            var log = "- " + Res.common_InterestGroup;
            string all, add = null, remove = null;
            all = $"{Res.common_All}: {count}";

            if (addCount > 0)
            {
                add = $" / {Res.common_Add}: {addCount}";
            }
            if (removeCount > 0)
            {
                remove = $" / {Res.common_Delete}: {removeCount}";
            }

            // For 1 pending add and 2 pending removes, the message reads "- " plus the interest
            // group label, then the all-count 3, the add-count 1 and the delete-count 2. A zero
            // count leaves its part out.
            log += $"({all}{add}{remove})";
            messages.Add(log);
            IsDirtyMessageList = messages;
        }
        else
        {
            // With nothing pending, the message list is emptied, but the bookmark lists and their
            // flags keep their last values; the apply command is disabled by then.
            IsDirtyMessageList = Enumerable.Empty<string>();
        }

        // Re-evaluates the apply command after each bookmark toggle, so it is enabled exactly
        // while IsDirty is true.
        _applyInterestSuyonggaCommand?.NotifyCanExecuteChanged();

    }
    #endregion Tools DataGrid 이벤트 핸들링
    /// <summary>
    /// 리소스 파괴
    /// </summary>
    protected override void Dispose(bool disposing)
    {
        // Removal runs only while disposedValue is false and disposing is true; base.Dispose is
        // called in every case.
        if (!disposedValue)
        {
            if (disposing)
            {
                WeakEventManager<ItemsControlViewModel<NoticeBoardByChangeStatusOfRemoteTargetQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>, RunResultEventArgs>.RemoveHandler(SuyonggaTotalInfoListVM, "RunCompleted", RunCompleted);
                WeakEventManager<ItemsControlViewModel<NoticeBoardByChangeStatusOfRemoteTargetQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>, EventArgs>.RemoveHandler(SuyonggaTotalInfoListVM, "ItemsLoaded", ItemsLoaded);
                WeakEventManager<ItemsControlViewModel<NoticeBoardByChangeStatusOfRemoteTargetQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>, NotifyCollectionChangedEventArgs>.RemoveHandler(SuyonggaTotalInfoListVM, "ItemCollectionChanged", ItemCollectionChanged);
                WeakEventManager<ItemsControlViewModel<NoticeBoardByChangeStatusOfRemoteTargetQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>, ItemsControlViewModel<NoticeBoardByChangeStatusOfRemoteTargetQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>.ItemSelectionChangedEventArgs>.RemoveHandler(SuyonggaTotalInfoListVM, "ItemSelectionChanged", ItemSelectionChanged);
                WeakEventManager<ItemsControlViewModel<NoticeBoardByChangeStatusOfRemoteTargetQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>, ItemsControlViewModel<NoticeBoardByChangeStatusOfRemoteTargetQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>.ItemSelectionChangedEventArgs>.RemoveHandler(SuyonggaTotalInfoListVM, "ItemCheckedChanged", ItemCheckedChanged);
                WeakEventManager<ItemsControlViewModel<NoticeBoardByChangeStatusOfRemoteTargetQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>, ItemsControlViewModel<NoticeBoardByChangeStatusOfRemoteTargetQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>.CellSelectionChangedEventArgs>.RemoveHandler(SuyonggaTotalInfoListVM, "SelectedCellCollectionChanged", SelectedCellCollectionChanged);
                WeakEventManager<ItemsControlViewModel<NoticeBoardByChangeStatusOfRemoteTargetQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>, ItemsControlViewModel<NoticeBoardByChangeStatusOfRemoteTargetQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>.CellDoubleClickEventArgs>.RemoveHandler(SuyonggaTotalInfoListVM, "CellDoubleClick", CellDoubleClick);
                WeakEventManager<ItemsControlViewModel<NoticeBoardByChangeStatusOfRemoteTargetQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>, BookMarkStatusChangedEventArgs>.RemoveHandler(SuyonggaTotalInfoListVM, "BookMarkStatusChanged", BookMarkStatusChanged);

                // Unregisters both message types registered in InitMessaging.
                MessagingService.UnregisterAllMessages<DataReloadRequestMessageWithTarget<MenuType>>(this);
                MessagingService.UnregisterAllMessages<MultiItemsSelectedMessage<SuyonggaTotalInfoDtoViewModel, MenuType>>(this);
            }
        }

        base.Dispose(disposing);
    }

    public async Task QueryAsync(object loadParam)
    {
        try
        {
            // Only a query parameter of this board's type is queried; anything else is recorded in
            // LogStr and shown in an alert below.
            if (loadParam is NoticeBoardByChangeStatusOfRemoteTargetQueryParameterDtoViewModel)
            {
                await RunActionInProgressAsync(async (progress) =>
                {
                    LogUtil.AddLog($" (ThreadId: {Thread.CurrentThread.ManagedThreadId} / IsBackground: {Thread.CurrentThread.IsBackground})", LogType.DEBUG);

                    progress?.Report(Res.common_Begin ?? "");

                    // 1) PaginationQueryParam 객체 생성
                    PaginationQueryItemViewModel<NoticeBoardByChangeStatusOfRemoteTargetQueryParameterDtoViewModel> param
                        = new PaginationQueryItemViewModel<NoticeBoardByChangeStatusOfRemoteTargetQueryParameterDtoViewModel>(PageMoveType.FirstPage, 0, 1, 100, QueryParameterVM)
                        {
                            AsAsync = false,
                        };

                    // 2) 조회 결과가 없어도 카운팅 & 자동 페이지 크기 조정
                    LastPageQueryParam = param;

                    // The list's page command runs page 1 with 100 rows through a worker thread,
                    // and the list reports its results through ItemsLoaded and RunCompleted.
                    await Task.Run(() => SuyonggaTotalInfoListVM.PageQueryCommand.Execute(LastPageQueryParam));

                    progress?.Report(Res.common_End ?? "");

                }, message: Res.common_OnQuery);
            }
            else
            {
                // Mismatch messages are appended to any LogStr already present, separated by a
                // dashed line, so they all appear in one alert.
                string mismatchLog = $"loadParam type mismatch: {loadParam}";
                if (string.IsNullOrWhiteSpace(LogStr))
                {
                    LogStr = mismatchLog ?? "";
                }
                else
                {
                    LogStr = LogStr + "\r\n---------------\r\n" + mismatchLog;
                }
            }

            if (!string.IsNullOrWhiteSpace(LogStr))
            {
                IsBusy = false;

                LogUtil.AddLog(LogStr, LogType.ERROR);
                DialogManager.Alert(Overlay, LogStr);
            }
        }
        catch (Exception ex)
        {
            LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);
            IsBusy = false;
        }
        finally
        {
            // LogStr is cleared and IsBusy reset on every exit, so an error text is shown once and
            // does not carry over to the next call.
            LogStr = string.Empty;
            IsBusy = false;
        }
    }

    public async Task QuerySummaryAsync(object loadParam)
    {
        try
        {
            // The summary query uses the parameter it is given, but the result always goes into
            // SummaryVM.ToggleFilterVM.
            if (loadParam is NoticeBoardByChangeStatusOfRemoteTargetQueryParameterDtoViewModel queryParam)
            {
                string errorLog = null;

                await RunActionInProgressAsync(async (progress) =>
                {
                    LogUtil.AddLog($" (ThreadId: {Thread.CurrentThread.ManagedThreadId} / IsBackground: {Thread.CurrentThread.IsBackground})", LogType.DEBUG);

                    progress?.Report(Res.common_Begin ?? "");

                    // 1) PaginationQueryParam 객체 생성
                    PaginationQueryItemViewModel<NoticeBoardByChangeStatusOfRemoteTargetQueryParameterDtoViewModel> param
                        = new PaginationQueryItemViewModel<NoticeBoardByChangeStatusOfRemoteTargetQueryParameterDtoViewModel>(PageMoveType.FirstPage, 0, 1, 100, queryParam)
                        {
                            AsAsync = false,
                        };

                    // Requests page 1 with 100 rows from the overview query; on failure,
                    // ToggleFilterVM keeps its previous value and an alert is posted.
                    DataQueryResult<ChangeStatusOfRemoteTargetNoticeBoardToggleFilterDtoViewModel> queryResult1
                        = await MainVM.DataQueryMaintenanceManagementNoticeBoardByChangeStatusOfRemoteTargetOverview(param);
                    RunResult runResultA = queryResult1.QueryResult;

                    if (runResultA.IsSuccess)
                    {
                        SummaryVM.ToggleFilterVM = queryResult1.ResultData;
                    }
                    else
                    {
                        errorLog = $"{queryResult1.ErrorLog}\r\n- {runResultA.ResultCode}({Res.common_ErrorCode}: {runResultA.ResultErrorCodeDisplay})\r\n- {runResultA.Reason}";
                        LogUtil.AddLog(errorLog, LogType.ERROR);
                        BeginInvoke(() => DialogManager.Alert(Overlay, errorLog));
                    }

                    progress?.Report(Res.common_End ?? "");
                }, message: Res.common_OnQuery);
            }
            else
            {
                // Follows the same mismatch and LogStr rules as QueryAsync, including the alert
                // and the clearing in finally.
                string mismatchLog = $"loadParam type mismatch: {loadParam}";
                if (string.IsNullOrWhiteSpace(LogStr))
                {
                    LogStr = mismatchLog ?? "";
                }
                else
                {
                    LogStr = LogStr + "\r\n---------------\r\n" + mismatchLog;
                }
            }

            if (!string.IsNullOrWhiteSpace(LogStr))
            {
                IsBusy = false;

                LogUtil.AddLog(LogStr, LogType.ERROR);
                DialogManager.Alert(Overlay, LogStr);
            }
        }
        catch (Exception ex)
        {
            LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);
            IsBusy = false;
        }
        finally
        {
            LogStr = string.Empty;
            IsBusy = false;
        }
    }
}
