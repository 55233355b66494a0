using System.Data;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using LanvoRix;
using FensaTia;
using EldaVio;
using DorleZo;
using FenteTro;
using NorveVio.Localization;
using CommunityToolkit.Mvvm.Input;
using CommunityToolkit.Mvvm.Messaging;

using ObvoTo;
using Res = FensaTia.Localization.Res;
namespace NorveVio;
public class AlarmDetectionTargetManagementViewModel : DialogViewModel
{
    #region properties
    public ViewModelMain MainVM { get; init; }
    public UserItemInfo UserInfo { get; set; }
    public AlarmDetectionTargetManagementQueryParameterDtoViewModel QueryParameterVM
    {
        get => _queryParameterVM;
        set => SetProperty(ref _queryParameterVM, value);
    }
    private AlarmDetectionTargetManagementQueryParameterDtoViewModel _queryParameterVM;


    public ColumnSelectorViewModel ColumnSelectorVM
    {
        get => _columnSelectorVM;
        set => SetProperty(ref _columnSelectorVM, value);
    }
    private ColumnSelectorViewModel _columnSelectorVM;

    public bool ColumnSelectorVisible
    {
        get => _columnSelectorVisible;
        set => SetProperty(ref _columnSelectorVisible, value);
    }
    private bool _columnSelectorVisible;

    public bool ShowBookMarkGroupPopup
    {
        get => _showBookMarkGroupPopup;
        set => SetProperty(ref _showBookMarkGroupPopup, value);
    }
    private bool _showBookMarkGroupPopup;

    public bool HasOnlyRemoveItems
    {
        get => _hasOnlyRemoveItems;
        set => SetProperty(ref _hasOnlyRemoveItems, value);
    }
    private bool _hasOnlyRemoveItems;

    public IEnumerable<SuyonggaTotalInfoDtoViewModel> SuyonggaInfoListToBookmarkAdd
    {
        get => _suyonggaInfoListToBookmarkAdd;
        set
        {
            // SetProperty returns false for the same reference, so the popup flag is only
            // recomputed when a new sequence instance is assigned.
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
    private IEnumerable<SuyonggaTotalInfoDtoViewModel> _suyonggaInfoListToBookmarkAdd;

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
                    // Removal runs directly only when nothing is queued for adding. If adds exist,
                    // the group popup handles both lists together, so this stays false.
                    HasOnlyRemoveItems = ShowBookMarkGroupPopup ? false : true;
                }
            }
        }
    }
    private IEnumerable<SuyonggaTotalInfoDtoViewModel> _suyonggaInfoListToBookmarkRemove;

    public bool IsExcelExportEnabled
    {
        get => _isExcelExportEnabled;
        set => SetProperty(ref _isExcelExportEnabled, value);
    }
    private bool _isExcelExportEnabled = true;

    public bool IsShowMemoEnabled
    {
        get => _isShowMemoEnabled;
        set => SetProperty(ref _isShowMemoEnabled, value);
    }
    private bool _isShowMemoEnabled;
    public bool IsRegisterMemoEnabled
    {
        get => _isRegisterMemoEnabled;
        set => SetProperty(ref _isRegisterMemoEnabled, value);
    }
    private bool _isRegisterMemoEnabled;
    public bool IsRegisterASEnabled
    {
        get => _isRegisterASEnabled;
        set => SetProperty(ref _isRegisterASEnabled, value);
    }
    private bool _isRegisterASEnabled;
    public bool IsInstallDoneManagementEnabled
    {
        get => _isInstallDoneManagementEnabled;
        set => SetProperty(ref _isInstallDoneManagementEnabled, value);
    }
    private bool _isInstallDoneManagementEnabled;
    public bool IsInstallChangeManagementEnabled
    {
        get => _isInstallChangeManagementEnabled;
        set => SetProperty(ref _isInstallChangeManagementEnabled, value);
    }
    private bool _isInstallChangeManagementEnabled;
    public bool IsRemoteUnitDumpAsNotAvailableEnabled
    {
        get => _isRemoteUnitDumpAsNotAvailableEnabled;
        set => SetProperty(ref _isRemoteUnitDumpAsNotAvailableEnabled, value);
    }
    private bool _isRemoteUnitDumpAsNotAvailableEnabled;
    public bool IsRemoteUnitDumpAsLostEnabled
    {
        get => _isRemoteUnitDumpAsLostEnabled;
        set => SetProperty(ref _isRemoteUnitDumpAsLostEnabled, value);
    }
    private bool _isRemoteUnitDumpAsLostEnabled;
    public bool IsRemoteUnitInstallCancelRetrieveEnabled
    {
        get => _isRemoteUnitInstallCancelRetrieveEnabled;
        set => SetProperty(ref _isRemoteUnitInstallCancelRetrieveEnabled, value);
    }
    private bool _isRemoteUnitInstallCancelRetrieveEnabled;


    public ItemsControlViewModel<AlarmDetectionTargetManagementQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel> SuyonggaTotalInfoListVM
    {
        get => _suyonggaTotalInfoListVM;
        set => SetProperty(ref _suyonggaTotalInfoListVM, value);
    }
    private ItemsControlViewModel<AlarmDetectionTargetManagementQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel> _suyonggaTotalInfoListVM;

    public SuyonggaTotalInfoDtoViewModel SelectedSuyongga
    {
        get
        {
            // With exactly one row, that row is always treated as selected, whatever the user
            // picked. The backing field is overwritten too, but without SetProperty, so no change
            // notification fires and the sub panel is not updated.
            if (HasSingleSuyongga)
            {
                return _selectedSuyongga = SuyonggaTotalInfoListVM.RawItems.First();
            }
            return _selectedSuyongga;
        }
        set
        {
            if (SetProperty(ref _selectedSuyongga, value))
            {
                MainVM.MainWindowSubPanelVM.SuyonggaTotalInfo = _selectedSuyongga;
            }
        }
    }
    private SuyonggaTotalInfoDtoViewModel _selectedSuyongga;
    public bool HasSingleSuyongga
    {
        get
        {
            // Items is counted on every read, so this reflects the current filtered view; the
            // backing field only caches the last answer.
            _hasSingleSuyongga = SuyonggaTotalInfoListVM.Items.Count() == 1;
            return _hasSingleSuyongga;
        }
    }
    private bool _hasSingleSuyongga;

    public bool HasNoSuyongga => SuyonggaTotalInfoListVM.Items.Count() <= 0;

    public PaginationQueryItemViewModel<AlarmDetectionTargetManagementQueryParameterDtoViewModel> LastPageQueryParam
    {
        get => _lastPageQueryParam;
        set => SetProperty(ref _lastPageQueryParam, value);
    }
    private PaginationQueryItemViewModel<AlarmDetectionTargetManagementQueryParameterDtoViewModel> _lastPageQueryParam;
    public ItemsControlViewModel<object, DataColumnItem> DataGridColumnFilterListVM
    {
        get => _dataGridColumnFilterListVM;
        set => SetProperty(ref _dataGridColumnFilterListVM, value);
    }
    private ItemsControlViewModel<object, DataColumnItem> _dataGridColumnFilterListVM;

    public IEnumerable<DataColumnType> CheckedDataGridColumnTypeList
    {
        get => _checkedDataGridColumnTypeList;
        set => SetProperty(ref _checkedDataGridColumnTypeList, value);
    }
    private IEnumerable<DataColumnType> _checkedDataGridColumnTypeList;
    public List<Dictionary<string, string>> dics
    {
        get => _dics;
        set => SetProperty(ref _dics, value);
    }
    private List<Dictionary<string, string>> _dics = new();
    #endregion properties

    #region  constructor

    public AlarmDetectionTargetManagementViewModel(ViewModelBase parentViewModel = null) : base(parentViewModel)
    {
        WhoAmI = "경보감시대상관리 VM";
        MainVM = ViewModelMain.Instance;
        UserInfo = MainVM.AppConfig.UserInfo;

        // The command properties are created lazily on first access, so the parameter view model
        // and this one share the same command instances.
        QueryParameterVM = new AlarmDetectionTargetManagementQueryParameterDtoViewModel(this)
        {
            QueryCommand = QueryCommand,
            ExcelExportCommand = ExcelExportCommand,
        };

        IsRegisterMemoEnabled = true;
        IsShowMemoEnabled = true;

        IsRegisterASEnabled = true;

        IsExcelExportEnabled = false;

        #region suyongga tagItem
        if (this.SuyonggaTotalInfoListVM is null)
        {
            this.SuyonggaTotalInfoListVM = new ItemsControlViewModel<AlarmDetectionTargetManagementQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>(this)
            {
                IsTitleVisible = false,
                GetItemDisplayNameDelegate = (item) => { return item.SuyonggaInfo.SuyonggaTitle; },
                GetItemCategoryDelegate = (item) => { return item.SuyonggaInfo.SuyonggaNumber ?? ""; },
                PageQueryDelegate = MainVM.DataQueryMaintenanceManagementAlarmDetectionTargetManagement,
            };

            // Case-insensitive substring match on the title only; an empty or whitespace keyword
            // shows every row, and non-item objects always pass.
            SuyonggaTotalInfoListVM.Filter = obj =>
            {
                if (obj is SuyonggaTotalInfoDtoViewModel tagItem)
                {
                    string filterString = SuyonggaTotalInfoListVM.SearchKeyword;
                    if (string.IsNullOrWhiteSpace(filterString))
                        return true;

                    filterString = filterString.ToLower();
                    return tagItem.SuyonggaInfo.SuyonggaTitle.ToLower().Contains(filterString);
                }
                return true;
            };
            SuyonggaTotalInfoListVM.InitiaizeVM();
            // Started without awaiting; the actual rows come from the QueryAsync call inside
            // LoadAsync.
            _ = SuyonggaTotalInfoListVM.LoadAsync();

            SuyonggaTotalInfoListVM.ShowMemoCommand = ShowMemoCommand;

            // Weak subscriptions, so the list does not keep this view model alive. They are
            // removed again in Dispose.
            WeakEventManager<ItemsControlViewModel<AlarmDetectionTargetManagementQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>, RunResultEventArgs>.AddHandler(SuyonggaTotalInfoListVM, nameof(SuyonggaTotalInfoListVM.RunCompleted), RunCompleted);
            WeakEventManager<ItemsControlViewModel<AlarmDetectionTargetManagementQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>, EventArgs>.AddHandler(SuyonggaTotalInfoListVM, nameof(SuyonggaTotalInfoListVM.ItemsLoaded), ItemsLoaded);
            WeakEventManager<ItemsControlViewModel<AlarmDetectionTargetManagementQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>, System.Collections.Specialized.NotifyCollectionChangedEventArgs>.AddHandler(SuyonggaTotalInfoListVM, nameof(SuyonggaTotalInfoListVM.ItemCollectionChanged), ItemCollectionChanged);
            WeakEventManager<ItemsControlViewModel<AlarmDetectionTargetManagementQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>, ItemsControlViewModel<AlarmDetectionTargetManagementQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>.ItemSelectionChangedEventArgs>.AddHandler(SuyonggaTotalInfoListVM, nameof(SuyonggaTotalInfoListVM.ItemSelectionChanged), ItemSelectionChanged);
            WeakEventManager<ItemsControlViewModel<AlarmDetectionTargetManagementQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>, ItemsControlViewModel<AlarmDetectionTargetManagementQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>.ItemSelectionChangedEventArgs>.AddHandler(SuyonggaTotalInfoListVM, nameof(SuyonggaTotalInfoListVM.ItemCheckedChanged), ItemCheckedChanged);
            WeakEventManager<ItemsControlViewModel<AlarmDetectionTargetManagementQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>, ItemsControlViewModel<AlarmDetectionTargetManagementQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>.CellSelectionChangedEventArgs>.AddHandler(SuyonggaTotalInfoListVM, nameof(SuyonggaTotalInfoListVM.SelectedCellCollectionChanged), SelectedCellCollectionChanged);
            WeakEventManager<ItemsControlViewModel<AlarmDetectionTargetManagementQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>, ItemsControlViewModel<AlarmDetectionTargetManagementQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>.CellDoubleClickEventArgs>.AddHandler(SuyonggaTotalInfoListVM, nameof(SuyonggaTotalInfoListVM.CellDoubleClick), CellDoubleClick);
            WeakEventManager<ItemsControlViewModel<AlarmDetectionTargetManagementQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>, BookMarkStatusChangedEventArgs>.AddHandler(SuyonggaTotalInfoListVM, nameof(SuyonggaTotalInfoListVM.BookMarkStatusChanged), BookMarkStatusChanged);

            // Set through the property so the main window's sub panel gets the initial selection,
            // which may be null.
            SelectedSuyongga = SuyonggaTotalInfoListVM.SelectedItem?.Payload;
        }
        #endregion

        DataGridColumnFilterListVM = CreateDataGridColumnFilterListViewModel(DataGridColumnFilterTarget.경보감지_대상관리);

        ColumnSelectorVM = new ColumnSelectorViewModel(this)
        {
            DataGridColumnFilterListVM = DataGridColumnFilterListVM
        };
    }

    #endregion constructor

    #region commandBinding

    public override bool CanManualView(object obj)
    {
        return base.CanManualView(obj);
    }
    public override void OnManualView(object obj)
    {
        base.OnManualView(obj);
        _ = Overlay.RequestMenu(MenuType.MANUAL_WEB, loadParam: ManualLinkUrl);
    }

    #region Landing Commands

    public ICommand SelectColumnCommand => _selectColumnCommand ?? (_selectColumnCommand = new RelayCommand<object>(OnSelectColumn, CanSelectColumn));
    private RelayCommand<object> _selectColumnCommand;
    private bool CanSelectColumn(object obj)
    {
        return true;
    }
    private void OnSelectColumn(object obj)
    {
        try
        {
            if (!CanSelectColumn(obj))
                return;

            LogUtil.AddLog($"{Res.common_SelectColumn}: obj={obj}");
            LogUtil.AddLog($"ColumnSelectorVisible={ColumnSelectorVisible}");

            ColumnSelectorVisible = !ColumnSelectorVisible;
        }
        catch (Exception ex)
        {
            LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}");
        }
    }
    public ICommand ApplyInterestSuyonggaCommand => _applyInterestSuyonggaCommand ?? (_applyInterestSuyonggaCommand = new RelayCommand<object>(OnApplyInterestSuyongga, CanApplyInterestSuyongga));
    private RelayCommand<object> _applyInterestSuyonggaCommand;

    /// <summary>
    /// Enabled only while some row has a pending Add or Delete bookmark state;
    /// BookMarkStatusChanged keeps IsDirty in step and re-raises CanExecuteChanged.
    /// </summary>
    private bool CanApplyInterestSuyongga(object obj)
    {
        if (IsDirty)
        {
            return true;
        }
        return false;
    }
    private async void OnApplyInterestSuyongga(object obj)
    {
        try
        {
            if (!CanApplyInterestSuyongga(obj))
                return;

            LogUtil.AddLog($"{Res.common_ApplyFavoriteSuyongga}: obj={obj}");

            string errorLog = null;
            // Removal-only changes are saved directly. Any mix including adds goes to the bookmark
            // group popup, which needs a target group.
            if (HasOnlyRemoveItems)
            {
                LogUtil.AddLog($"BookMark Remove Process...: Target Items = {SuyonggaInfoListToBookmarkRemove.Count()}");

                await RunActionInProgressAsync(async (progress) =>
                {
                    LogUtil.AddLog($"RunActionInProgressAsync:  (ThreadId: {Thread.CurrentThread.ManagedThreadId} / IsBackground: {Thread.CurrentThread.IsBackground})");

                    progress?.Report($"{Res.common_Delete}: {Res.common_Begin}");
                    var result = await MainVM.FundamentalDataSaveInterestGroupItem(SuyonggaInfoListToBookmarkRemove, SetType.DELETE).ConfigureAwait(true);
                    var queryResult = result.QueryResult;
                    if (queryResult.IsSuccess)
                    {
                        var successList = result.ResultData.SuccessList;
                        var failList = result.ResultData.FailList;

                        LogUtil.AddLog($"successList={successList.Count()} / failList={failList.Count()}");
                        if (failList.Any())
                        {
                            BeginInvoke(() => DialogManager.Alert(Overlay, $"일부 수용가 처리 실패\r\n- 성공: {successList.Count()} / 실패: {failList.Count()}"));
                        }

                        // Reloads both this screen and the bookmark group screen, since both show
                        // group membership.
                        var doneMessage = new DataReloadRequestMessageWithTarget<MenuType>(new List<MenuType> { MenuType.경보감지_대상관리, MenuType.관심그룹 }.Distinct().ToList(), MenuType.경보감지_대상관리);

                        MessagingService.SendMessage(doneMessage);
                    }
                    else
                    {
                        errorLog = $"{result.ErrorLog}\r\n- {queryResult.ResultCode}({Res.common_ErrorCode}: {queryResult.ResultErrorCodeDisplay})\r\n- {queryResult.Reason}";
                        LogUtil.AddLog(errorLog);
                        // The alert is marshalled because this lambda may run off the UI thread.
                        BeginInvoke(() => DialogManager.Alert(Overlay, errorLog));
                    }

                    progress?.Report($"{Res.common_Delete}: {Res.common_End}");
                }
                   , Res.common_BookmarkSuyongga);
            }
            else
            {
                if (ShowBookMarkGroupPopup)
                {
                    // Union removes duplicate references, so an item in both lists is sent only
                    // once.
                    var bookmarkTargetItems = SuyonggaInfoListToBookmarkAdd.Union(SuyonggaInfoListToBookmarkRemove);
                    if (bookmarkTargetItems.Count() <= 0)
                        throw new TargetParameterCountException("bookmarkTargetItems count is 0");

                    LogUtil.AddLog($"BookMark Add/Remove Process...: Target Items = {bookmarkTargetItems.Count()}");

                    _ = MainVM.RequestMenu(MenuType.관심그룹, null, false, null, MenuType.경보감지_대상관리, bookmarkTargetItems);
                }
            }

        }
        catch (Exception ex)
        {
            LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}");
        }
    }
    public ICommand ShowMemoCommand => _showMemoCommand ?? (_showMemoCommand = new RelayCommand<object>(OnShowMemo, CanShowMemo));
    private RelayCommand<object> _showMemoCommand;
    /// <summary>
    /// A non-empty list or a single row enables the command. Only the checked rows are read when a
    /// list is passed.
    /// </summary>
    private bool CanShowMemo(object obj)
    {
        if (obj is IEnumerable<SuyonggaTotalInfoDtoViewModel> s && !s.IsNullOrEmpty())
        {
            return true;
        }
        else if (obj is SuyonggaTotalInfoDtoViewModel)
        {
            return true;
        }
        return false;
    }
    private async void OnShowMemo(object obj)
    {
        try
        {
            if (!CanShowMemo(obj))
                return;

            LogUtil.AddLog($"{Res.common_MemoShow}: obj={obj}");

            if (obj is IEnumerable<SuyonggaTotalInfoDtoViewModel> booklets && !booklets.IsNullOrEmpty())
            {
                // Memo display works on one row only, so zero or several checked rows produce a
                // toast instead.
                if (SuyonggaTotalInfoListVM.CheckedRawItems.IsNullOrEmpty())
                {
                    Overlay.ToastAsync(Res.common_NoSelectedItems);
                }
                else if (SuyonggaTotalInfoListVM.CheckedRawItems.Count() > 1)
                {
                    Overlay.ToastAsync(Res.common_SelectSingleItemOnly);
                }
                else
                {
                    var suyong = SuyonggaTotalInfoListVM.CheckedRawItems.FirstOrDefault();
                    if (suyong.SuyonggaInfo.SuyonggaMemo.IsValidSuyonggaMemo)
                        await Overlay.RequestMenu(MenuType.수용가메모게시판_상세보기, loadParam: suyong, caller: nameof(OnShowMemo));
                    else
                        Overlay.ToastAsync($"등록된 메모가 없습니다!");
                }
            }
            else if (obj is SuyonggaTotalInfoDtoViewModel suyongga)
            {
                if (suyongga.SuyonggaInfo.SuyonggaMemo.IsValidSuyonggaMemo)
                    await Overlay.RequestMenu(MenuType.수용가메모게시판_상세보기, loadParam: suyongga, caller: nameof(OnShowMemo));
                else
                    Overlay.ToastAsync($"등록된 메모가 없습니다!");
            }
            else
            {
                Overlay.ToastAsync(Res.common_NoSelectedItems);
            }
        }
        catch (Exception ex)
        {
            LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}");
        }

    }
    public ICommand ExcelExportCommand => _excelExportCommand ?? (_excelExportCommand = new RelayCommand<object>(OnExcelExport, CanExcelExport));
    private RelayCommand<object> _excelExportCommand;
    private bool CanExcelExport(object obj)
    {
        return true;
    }
    private async void OnExcelExport(object obj)
    {
        try
        {
            if (!CanExcelExport(obj))
                return;

            // Checks the filtered view, so a search with no matches also blocks export even when
            // the page holds rows.
            if (SuyonggaTotalInfoListVM.Items.Count() == 0)
            {
                ToastAsync($"조회된 이력정보가 없습니다.");
                return;
            }
            LogUtil.AddLog($"{Res.common_Excel} 내보내기: obj={obj}");
            // dics is reset on every export so rows from an earlier export never carry over into
            // the next file.
            dics = new();
            // OK exports the rows currently shown, Apply fetches every page from the server, and
            // Cancel or closing the dialog falls through with nothing done.
            var result = DialogManager.ConfirmAlt(Overlay, NorveVio.Localization.Res.app_ExcelExportTypeQuestion, isDefault: false, altButtonTextList: ["현재", "전체", "취소"]);
            #region checkBit 사용한 버전
            if (result.Value == DialogReturnType.OK)
            {
                var filepath = UtilExcel.OpenExcelSaveDialog("경보감지_대상관리_현재");
                if (string.IsNullOrEmpty(filepath))
                    return;
                await RunActionInProgressAsync(async (progress) =>
                {
                    LogUtil.AddLog($"RunActionInProgressAsync: {$" (ThreadId: {Thread.CurrentThread.ManagedThreadId} / IsBackground: {Thread.CurrentThread.IsBackground})"}");

                    progress?.Report(Res.common_Excel + ": " + Res.common_Begin);

                    await Task.Run(() =>
                    {
                        // Only rows in the current Items view are exported, so the search filter
                        // and current page limit what goes into the file.
                        foreach (var row in SuyonggaTotalInfoListVM.Items.Select(c => c.Payload))
                        {
                            var tempDir = new Dictionary<string, string>();
                            if (this.ColumnSelectorVM != null)
                            {
                                // One entry per checked column, taken from the first pair
                                // CheckColumnByDic returns for that column and row. Fixed columns
                                // are added next regardless of the selection.
                                tempDir.AddRange(ColumnSelectorVM.DataGridColumnFilterListVM.CheckedItems.Select(i => ExcelConvertManager.CheckColumnByDic(i.Payload, row).FirstOrDefault()));
                            }
                            ExcelConvertManager.FixColumnAdd(MenuType.경보감지_대상관리, tempDir, row);

                            dics.Add(tempDir);//표시되는 계측데이터 리스트
                        }

                    });
                    var dt = UtilExcel.ConvertToDataTable(dics);
                    UtilExcel.PagingExcelExport(filepath, "경보감지_대상관리", null, dt);

                    progress?.Report(Res.common_Excel + ": " + Res.common_End);
                }
                 );
            }
            else if (result.Value == DialogReturnType.APPLY)
            {
                var filepath = UtilExcel.OpenExcelSaveDialog("경보감지_대상관리_전체");
                if (string.IsNullOrEmpty(filepath))
                    return;

                await MainVM.RunActionInProgressAsync(async (progress) =>
                {
                    LogUtil.AddLog($"RunActionInProgressAsync: {$" (ThreadId: {Thread.CurrentThread.ManagedThreadId} / IsBackground: {Thread.CurrentThread.IsBackground})"}");

                    progress?.Report(Res.common_Begin + "");

                    // Page count for the full export at 500 rows per page, e.g. 1234 rows gives
                    // Ceiling(2.468) = 3 pages. With zero rows the range is empty and an empty
                    // table is exported.
                    int totalpage = (int)Math.Ceiling(SuyonggaTotalInfoListVM.TotalItemsCount / 500d);
                    var totalPages = Enumerable.Range(1, totalpage);

                    foreach (var page in totalPages)
                    {
                        // Pages are fetched with AsAsync = true and IsParsing: false so the grid's
                        // own page state is left alone; only the returned Items are used.
                        var pageParam = new PaginationQueryItemViewModel<AlarmDetectionTargetManagementQueryParameterDtoViewModel>(PageMoveType.DesignatedPage, 0, page, 500, QueryParameterVM) { AsAsync = true };

                        progress?.Report($"엑셀 출력자료 조회중 {page}/{totalpage}");

                        var queryResult = await MainVM.DataQueryMaintenanceManagementAlarmDetectionTargetManagement(pageParam);

                        // A failed page stops the export with an alert; only successful pages
                        // add to dics.
                        if (queryResult.QueryResult.IsSuccess)
                        {
                            IEnumerable<SuyonggaTotalInfoDtoViewModel> result = queryResult.ResultData.Items;

                            LogUtil.AddLog($"End Excel Export 서버조회종료 / 가공시작: {DateTime.Now.ToString("HH:mm:ss")})");

                            if (!result.IsNullOrEmpty())
                            {
                                await Task.Run(() =>
                                {
                                    foreach (var row in result)
                                    {
                                        var tempDir = new Dictionary<string, string>();

                                        if (this.ColumnSelectorVM != null)
                                        {
                                            tempDir.AddRange(ColumnSelectorVM.DataGridColumnFilterListVM.CheckedItems.Select(i => ExcelConvertManager.CheckColumnByDic(i.Payload, row).FirstOrDefault()));
                                        }
                                        ExcelConvertManager.FixColumnAdd(MenuType.경보감지_대상관리, tempDir, row);

                                        dics.Add(tempDir);//표시되는 계측데이터 리스트
                                    }

                                });
                            }
                        }
                        else
                        {
                            var pageErrorLog = $"{queryResult.ErrorLog}\r\n- {queryResult.QueryResult.ResultCode}({Res.common_ErrorCode}: {queryResult.QueryResult.ResultErrorCodeDisplay})\r\n- {queryResult.QueryResult.Reason}";
                            LogUtil.AddLog(pageErrorLog);
                            BeginInvoke(() => DialogManager.Alert(Overlay, pageErrorLog));
                            return;
                        }
                        // A short pause between page requests, so consecutive server queries are
                        // spaced apart.
                        await Task.Delay(100);
                    }

                    progress?.Report("엑셀파일로 저장중...");
                    await Task.Delay(10);
                    await UtilExcel.AllRowExcelExport(await UtilExcel.ConvertToDataTableAsync(dics), filepath, "경보감지_대상관리", null, 10000);

                }
                 );
            }
            #endregion
        }
        catch (Exception ex)
        {
            LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}");
        }
    }

    public ICommand QueryCommand => _queryCommand ?? (_queryCommand = new RelayCommand<object>(OnQuery, CanQuery));
    private RelayCommand<object> _queryCommand;
    private bool CanQuery(object obj)
    {
        return true;
    }
    private async void OnQuery(object obj)
    {
        try
        {
            if (!CanQuery(obj))
                return;

            LogUtil.AddLog($"조회: obj={obj}");

            await QueryAsync(QueryParameterVM).ConfigureAwait(true);

        }
        catch (Exception ex)
        {
            LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}");
        }
    }
    public ICommand ProcessASCommand => _processASCommand ?? (_processASCommand = new RelayCommand<object>(OnProcessAS, CanProcessAS));
    private RelayCommand<object> _processASCommand;
    /// <summary>
    /// Only a non-empty list is accepted; exactly one item is required later, a single row object
    /// is never accepted.
    /// </summary>
    private bool CanProcessAS(object obj)
    {
        if (obj is IEnumerable<SuyonggaTotalInfoDtoViewModel> s && !s.IsNullOrEmpty())
        {
            return true;
        }
        return false;
    }
    private async void OnProcessAS(object obj)
    {
        try
        {
            if (!CanProcessAS(obj))
                return;

            LogUtil.AddLog($"AS처리: obj={obj}");

            if (obj is IEnumerable<SuyonggaTotalInfoDtoViewModel> s)
            {
                if (s.IsNullOrEmpty())
                {
                    Overlay.ToastAsync(Res.common_NoSelectedItems);
                    return;
                }
                if (s.Count() > 1)
                {
                    MainVM.ToastAsync(Res.common_SelectSingleItemOnly);
                    return;
                }

                // The tuple of items and edit mode is what the AS request screen receives as
                // tableData.
                var asType = EditModeType.NEW;
                await Overlay.RequestMenu(MenuType.AS요청게시판_접수, loadParam: (s, asType), caller: nameof(OnProcessAS));
            }
            else
            {
                Overlay.ToastAsync(Res.common_NoSelectedItems);
            }

        }
        catch (Exception ex)
        {
            LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}");
        }
    }
    public ICommand AlarmExceptionCommand => _alarmExceptionCommand ?? (_alarmExceptionCommand = new RelayCommand<object>(OnAlarmException, CanAlarmException));
    private RelayCommand<object> _alarmExceptionCommand;
    private bool CanAlarmException(object obj)
    {
        if (obj is IEnumerable<SuyonggaTotalInfoDtoViewModel> s && !s.IsNullOrEmpty())
        {
            return true;
        }
        return false;
    }
    private async void OnAlarmException(object obj)
    {
        try
        {
            if (!CanAlarmException(obj))
                return;

            LogUtil.AddLog($"경보제외 해제: obj={obj}");

            string errorLog = null;
            if (obj is IEnumerable<SuyonggaTotalInfoDtoViewModel> s)
            {
                if (s.IsNullOrEmpty())
                {
                    Overlay.ToastAsync(Res.common_NoSelectedItems);
                    return;
                }

                // Lazy projection; an item whose DeviceAlarmExceptSettingItem is null is still
                // counted, so this check only catches an empty selection.
                var exceptionSettings = s.Select(i => i.DeviceAlarmExceptSettingItem);

                if (exceptionSettings.IsNullOrEmpty())
                {
                    Overlay.ToastAsync("예외설정 객체가 없습니다!");
                    return;
                }

                errorLog = null;

                await RunActionInProgressAsync(async (progress) =>
                {
                    LogUtil.AddLog($"RunActionInProgressAsync:  (ThreadId: {Thread.CurrentThread.ManagedThreadId} / IsBackground: {Thread.CurrentThread.IsBackground})");

                    progress?.Report($"{Res.common_Query}: {Res.common_Begin}");
                    var result = await MainVM.DataQueryMaintenanceManagementAlarmDetectionTargetManagementSetException(exceptionSettings).ConfigureAwait(true);
                    var queryResult = result.QueryResult;
                    if (queryResult.IsSuccess)
                    {
                        var successList = result.ResultData;
                        LogUtil.AddLog($"successList={successList.Count()}");

                        var doneMessage = new DataReloadRequestMessageWithTarget<MenuType>(new List<MenuType> { MenuType.경보감지_대상관리 }.Distinct().ToList(), MenuType.경보감지_대상관리);

                        MessagingService.SendMessage(doneMessage);
                    }
                    else
                    {
                        errorLog = $"{result.ErrorLog}\r\n- {queryResult.ResultCode}({Res.common_ErrorCode}: {queryResult.ResultErrorCodeDisplay})\r\n- {queryResult.Reason}";
                        LogUtil.AddLog(errorLog);
                        BeginInvoke(() => DialogManager.Alert(Overlay, errorLog));
                    }
                    progress?.Report($"{Res.common_Query}: {Res.common_End}");
                }
                  , "경보제외 해제");
            }
            else
            {
                Overlay.ToastAsync(Res.common_NoSelectedItems);
            }

        }
        catch (Exception ex)
        {
            LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}");
        }
    }
    #endregion Landing Commands
    #endregion commandBinding

    #region override methods

    public override void InitiaizeVM([CallerMemberName] string caller = "")
    {
        base.InitiaizeVM(caller);
    }

    public override async Task LoadAsync(object loadParam = null, [CallerMemberName] string caller = "")
    {
        await base.LoadAsync(loadParam, caller);

        // Pending bookmark edits are discarded on load, and the apply command is re-evaluated so
        // it is disabled until new edits are made.
        IsDirtyMessageList = [];
        IsDirty = false;

        _applyInterestSuyonggaCommand?.NotifyCanExecuteChanged();

        await QueryAsync(QueryParameterVM);

        // QueryAsync already clears LogStr in finally, so this alert normally has nothing to show.
        if (!string.IsNullOrWhiteSpace(LogStr))
        {
            LogUtil.AddLog(LogStr);
            DialogManager.Alert(Overlay, LogStr);
        }

        if (!string.IsNullOrWhiteSpace(LogStr))
        {
            LogUtil.AddLog(LogStr);
            DialogManager.Alert(Overlay, LogStr);
        }
    }
    public override async Task ReLoadAsync(object loadParam = null, [CallerMemberName] string caller = "")
    {
        // Passes the LoadParam property, not the loadParam argument, so values given by a caller
        // of ReLoadAsync are ignored here.
        await base.ReLoadAsync(LoadParam, caller);
    }
    public override void InitMessaging([CallerMemberName] string caller = "")
    {
        base.InitMessaging(caller);
        MessagingService = MessagingManager.Instance; // dependancy injection. instance passing

        // Reloads whenever any sender targets this menu, including this view model itself after
        // bookmark removal or alarm-exception changes.
        MessagingService.RegisterMessage<DataReloadRequestMessageWithTarget<MenuType>>(this, async (recipient, message) =>
        {
            LogUtil.AddLog($"recipient={recipient} / sender={message.Sender} / message={message} / ClassInstanceID={ClassInstanceID}");
            if (message != null)
            {
                if (message.TargetList.Contains(MenuType.경보감지_대상관리))
                {
                    await ReLoadAsync();
                }
            }
        });
    }

    public override void Destroyed()
    {
        Dispose();
        base.Destroyed();
    }
    #region for dispose pattern
    /// <summary>
    /// These handlers must be removed with the same generic arguments and event names used when
    /// they were added, or the weak registrations stay alive.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
        if (!disposedValue)
        {
            if (disposing)
            {
                WeakEventManager<ItemsControlViewModel<AlarmDetectionTargetManagementQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>, RunResultEventArgs>.RemoveHandler(SuyonggaTotalInfoListVM, nameof(SuyonggaTotalInfoListVM.RunCompleted), RunCompleted);
                WeakEventManager<ItemsControlViewModel<AlarmDetectionTargetManagementQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>, EventArgs>.RemoveHandler(SuyonggaTotalInfoListVM, nameof(SuyonggaTotalInfoListVM.ItemsLoaded), ItemsLoaded);
                WeakEventManager<ItemsControlViewModel<AlarmDetectionTargetManagementQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>, System.Collections.Specialized.NotifyCollectionChangedEventArgs>.RemoveHandler(SuyonggaTotalInfoListVM, nameof(SuyonggaTotalInfoListVM.ItemCollectionChanged), ItemCollectionChanged);
                WeakEventManager<ItemsControlViewModel<AlarmDetectionTargetManagementQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>, ItemsControlViewModel<AlarmDetectionTargetManagementQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>.ItemSelectionChangedEventArgs>.RemoveHandler(SuyonggaTotalInfoListVM, nameof(SuyonggaTotalInfoListVM.ItemSelectionChanged), ItemSelectionChanged);
                WeakEventManager<ItemsControlViewModel<AlarmDetectionTargetManagementQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>, ItemsControlViewModel<AlarmDetectionTargetManagementQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>.ItemSelectionChangedEventArgs>.RemoveHandler(SuyonggaTotalInfoListVM, nameof(SuyonggaTotalInfoListVM.ItemCheckedChanged), ItemCheckedChanged);
                WeakEventManager<ItemsControlViewModel<AlarmDetectionTargetManagementQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>, ItemsControlViewModel<AlarmDetectionTargetManagementQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>.CellSelectionChangedEventArgs>.RemoveHandler(SuyonggaTotalInfoListVM, nameof(SuyonggaTotalInfoListVM.SelectedCellCollectionChanged), SelectedCellCollectionChanged);
                WeakEventManager<ItemsControlViewModel<AlarmDetectionTargetManagementQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>, ItemsControlViewModel<AlarmDetectionTargetManagementQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>.CellDoubleClickEventArgs>.RemoveHandler(SuyonggaTotalInfoListVM, nameof(SuyonggaTotalInfoListVM.CellDoubleClick), CellDoubleClick);
                WeakEventManager<ItemsControlViewModel<AlarmDetectionTargetManagementQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>, BookMarkStatusChangedEventArgs>.RemoveHandler(SuyonggaTotalInfoListVM, nameof(SuyonggaTotalInfoListVM.BookMarkStatusChanged), BookMarkStatusChanged);

                // Without this, a disposed instance would still answer reload messages.
                MessagingService.UnregisterAllMessages<DataReloadRequestMessageWithTarget<MenuType>>(this);
            }

        }

        base.Dispose(disposing);
    }
    #endregion
    protected override void OnCloseRequested()
    {
        // 부모로부터 온 경우 handling
        base.OnCloseRequested();
    }
    #endregion

    public async Task QueryAsync(object loadParam)
    {
        try
        {
            if (loadParam is AlarmDetectionTargetManagementQueryParameterDtoViewModel)
            {
                await RunActionInProgressAsync(async (progress) =>
                {
                    LogUtil.AddLog($" ({$"ThreadId: {Thread.CurrentThread.ManagedThreadId} / IsBackground: {Thread.CurrentThread.IsBackground}"})");

                    progress?.Report(Res.common_Begin ?? "");

                    // Every query restarts at page 1 with 100 rows per page.
                    LastPageQueryParam = new PaginationQueryItemViewModel<AlarmDetectionTargetManagementQueryParameterDtoViewModel>(PageMoveType.DesignatedPage, 0, 1, 100, QueryParameterVM)
                    { AsAsync = false };

                    // PageQueryCommand is executed off the UI thread. The list's ItemsLoaded and
                    // other handlers may then raise from that thread, which is why error alerts
                    // elsewhere go through BeginInvoke.
                    await Task.Run(() =>
                    {
                        SuyonggaTotalInfoListVM.PageQueryCommand.Execute(LastPageQueryParam);
                    });

                    progress?.Report(Res.common_End ?? "");

                }
                    , Res.common_OnQuery);
            }
            else
            {
                var logText = $"loadParam type mismatch: {loadParam}";
                // Mismatch messages build up in LogStr separated by a dashed line, are shown once
                // below, and are then cleared in finally.
                LogStr = string.IsNullOrWhiteSpace(LogStr) ? (logText ?? "") : LogStr + "\r\n---------------\r\n" + logText;
            }

            if (!string.IsNullOrWhiteSpace(LogStr))
            {
                IsBusy = false;
                LogUtil.AddLog(LogStr);
                DialogManager.Alert(Overlay, LogStr);
            }
            return;
        }
        catch (Exception ex)
        {
            LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}");
            IsBusy = false;
        }
        finally
        {
            // LogStr and IsBusy are reset on every exit, including early returns and exceptions,
            // so a stale message is never shown by the next query.
            LogStr = "";
            IsBusy = false;
        }
    }

    /// <summary>
    /// Builds the column picker list from the app configuration and mirrors checked columns back
    /// into the shared configuration entries, so selections persist across screens using the same
    /// target.
    /// </summary>
    public ItemsControlViewModel<object, DataColumnItem> CreateDataGridColumnFilterListViewModel(DataGridColumnFilterTarget filterTarget)
    {
        try
        {
            // This first instance is replaced immediately below.
            var listVM = new ItemsControlViewModel<object, DataColumnItem>(null);

            listVM = new ItemsControlViewModel<object, DataColumnItem>(this)
            {
                GetItemDisplayNameDelegate = (item) => { return item.ColumnName; },
                GetItemCategoryDelegate = (item) => { return item.ColumnGroup; },
            };

            listVM.Filter = obj =>
            {
                if (obj is DataColumnItem c)
                {
                    string filterString = listVM.SearchKeyword;
                    if (string.IsNullOrWhiteSpace(filterString))
                        return true;

                    filterString = filterString.ToLower();

                    var columnName = c.ColumnName.ToLower();
                    var columnGroupName = c.ColumnGroup.ToLower();
                    // Matches on column name only; the group name is lowercased but not used in
                    // the match.
                    return columnName.Contains(filterString);
                }
                return true;
            };
            listVM.InitiaizeVM();

            listVM.ItemCheckedChanged += (sender, e) =>
            {
                var checkedItems = listVM?.CheckedItems?.Select(i => i.Payload);

                this.CheckedDataGridColumnTypeList = checkedItems.Select(i => i.ColumnType).ToList();
                // Fixed columns always stay selected, whatever is checked in the picker.
                foreach (var item in MainVM.AppConfig.DataGridColumnFilteListDict[filterTarget])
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
                var selItemsCount = listVM.Items.Where(i => i.IsSelected).Count();
                var notSelItemsCount = listVM.Items.Where(i => !i.IsSelected).Count();
                LogUtil.AddLog($"ItemCheckedChanged / {e.Items.Count()} / selItemsCount ={selItemsCount} / notSelItemsCount={notSelItemsCount}");

                listVM.PaginationInfo = listVM.CheckedItems.Select(i => i.DisplayName).AggregatedPrint();
            };
            // Initial checked state comes from the stored IsSelected per column type, applied to
            // both the row wrapper and its payload.
            var filterList = MainVM.AppConfig.DataGridColumnFilteListDict[filterTarget];
            if (!filterList.IsNullOrEmpty())
            {
                listVM.LoadData(filterList);
                foreach (var item in listVM.Items)
                {
                    foreach (var predItem in filterList)
                    {
                        if (predItem.ColumnType == item.Payload.ColumnType)
                        {
                            item.Payload.IsSelected = item.IsSelected = predItem.IsSelected;
                        }
                    }
                }
            }
            else
            {
                LogUtil.AddLog($"DataGridColumnFilterList is NULL or EMPTY");
            }

            return listVM;
        }
        catch (Exception ex)
        {
            LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}");
            // On failure an empty list with no owner is returned, so the screen still opens
            // without columns.
            return new ItemsControlViewModel<object, DataColumnItem>(null);
        }
    }

    private void RunCompleted(object sender, RunResultEventArgs e)
    {
        LogUtil.AddLog($"RunCompleted /  ThreadId={Thread.CurrentThread.ManagedThreadId} / IsBackground={Thread.CurrentThread.IsBackground}");

        var runResult = e.RunResult;
        if (!runResult.IsSuccess)
        {
            string errLog = null;
            errLog = runResult.Reason;

            // The reason is captured before marshalling so the alert shows this run's failure
            // text.
            BeginInvoke(() => DialogManager.Alert(Overlay, errLog));
        }
    }
    private void ItemsLoaded(object sender, EventArgs e)
    {
        LogUtil.AddLog($"ItemsLoaded / {SuyonggaTotalInfoListVM.SelectionMode} /  ThreadId={Thread.CurrentThread.ManagedThreadId} / IsBackground={Thread.CurrentThread.IsBackground}");
        if (SuyonggaTotalInfoListVM != null)
        {
            var currentItemCount = SuyonggaTotalInfoListVM.Items.Count();

            if (SuyonggaTotalInfoListVM.PageQueryDelegateParameter != null)
            {
                var obj = SuyonggaTotalInfoListVM.PageQueryDelegateParameter;

                // Tracks the parameter the list last paged with, so LastPageQueryParam follows
                // page moves made inside the list.
                this.LastPageQueryParam = obj;
            }

            SuyonggaTotalInfoListVM.PaginationInfo = $"신규 데이터 로드: {currentItemCount}항목 / {(SuyonggaTotalInfoListVM.AttachedData != null ? "AttachedData" : null)} ";
        }
    }

    private void ItemCollectionChanged(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
    {
        var itemsLVCView = SuyonggaTotalInfoListVM.ItemCollectionView;
        if (itemsLVCView != null)
        {
            LogUtil.AddLog($"ItemCollectionChanged / Total Count: {itemsLVCView.Count} / Action: {e.Action} / OldItems: {e.OldItems?.Count} / NewItems: {e.NewItems?.Count} / ThreadId={Thread.CurrentThread.ManagedThreadId} / IsBackground={Thread.CurrentThread.IsBackground}");
        }
    }
    private void ItemSelectionChanged(object sender, ItemsControlViewModel<AlarmDetectionTargetManagementQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>.ItemSelectionChangedEventArgs e)
    {
        LogUtil.AddLog($"ItemSelectionChanged / {SuyonggaTotalInfoListVM.SelectionMode} / {e.Items.Count()} / ThreadId={Thread.CurrentThread.ManagedThreadId} / IsBackground={Thread.CurrentThread.IsBackground}");

        var selItem = e.Items.FirstOrDefault();
        if (selItem != null)
        {
            SuyonggaTotalInfoListVM.PaginationInfo = $"{selItem.Payload.SuyonggaInfo.SuyonggaTitle}/{selItem.Payload.SuyonggaInfo.MeterManId}";

            SelectedSuyongga = selItem?.Payload;
        }
    }

    private void ItemCheckedChanged(object sender, ItemsControlViewModel<AlarmDetectionTargetManagementQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>.ItemSelectionChangedEventArgs e)
    {
        LogUtil.AddLog($"ItemCheckedChanged / {e.Items.Count()} / ManagedThreadId={Thread.CurrentThread.ManagedThreadId}  / IsBackground={Thread.CurrentThread.IsBackground}");

        SuyonggaTotalInfoListVM.PaginationInfo = SuyonggaTotalInfoListVM.CheckedItems.Select(i => i.Payload.SuyonggaInfo.SuyonggaTitle).AggregatedPrint();
    }
    private void SelectedCellCollectionChanged(object sender, ItemsControlViewModel<AlarmDetectionTargetManagementQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>.CellSelectionChangedEventArgs e)
    {
        LogUtil.AddLog($"SelectedCellCollectionChanged / {SuyonggaTotalInfoListVM.SelectionMode} / {SuyonggaTotalInfoListVM.SelectionUnit} / {e.Cells.Count()} / ThreadId={Thread.CurrentThread.ManagedThreadId} / IsBackground={Thread.CurrentThread.IsBackground}");

        int displayIndex = -1;
        bool isFrozen = false;
        string displayName = null;
        SelectableItemViewModel<SuyonggaTotalInfoDtoViewModel> cellItem = null;

        var currentCell = SuyonggaTotalInfoListVM.CurrentCell;
        if (currentCell.IsValid)
        {
            var column = currentCell.Column;

            cellItem = currentCell.Item as SelectableItemViewModel<SuyonggaTotalInfoDtoViewModel>;

            isFrozen = column.IsFrozen;
            displayIndex = column.DisplayIndex;
            displayName = column.Header?.ToString() ?? "TemplateCol";
            LogUtil.AddLog($"Selected DataGridCell:  displayIndex={displayIndex} / displanName={displayName} / isFrozen={isFrozen}");
        }
        // In cell selection mode, the row of the current cell becomes the selected site; an
        // invalid current cell clears it to null.
        if (SuyonggaTotalInfoListVM.SelectionUnit == DataGridSelectionUnit.Cell)
        {
            SelectedSuyongga = cellItem?.Payload;
        }
    }
    private async void CellDoubleClick(object sender, ItemsControlViewModel<AlarmDetectionTargetManagementQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>.CellDoubleClickEventArgs e)
    {
        LogUtil.AddLog($"CellDoubleClick / {SuyonggaTotalInfoListVM.SelectionMode} / {SuyonggaTotalInfoListVM.SelectionUnit} / {e.Cells.Count()} / ThreadId={Thread.CurrentThread.ManagedThreadId} / IsBackground={Thread.CurrentThread.IsBackground}");

        var suyongga = e.RowItem;

        var cellInfo = e.Cells.FirstOrDefault();

        // Assumes the double click carries at least one cell.
        var column = cellInfo.Column;
        bool isFrozen = column.IsFrozen;
        int displayIndex = column.DisplayIndex;
        var displayName = column.Header ?? "TemplateCol";
        LogUtil.AddLog($"Selected Cell By DoubleClick:  displayIndex={displayIndex} / displanName={displayName} / isFrozen={isFrozen}");
        if (suyongga != null)
        {
            LogUtil.AddLog("Selected RowItem By DoubleClick:  SuyName=" + suyongga?.SuyonggaInfo.SuyName);
        }
    }

    private void BookMarkStatusChanged(object sender, BookMarkStatusChangedEventArgs e)
    {
        // The edited row is taken from the list's selected item, which may be null when the
        // toggled row was not selected first.
        var editedItem = SuyonggaTotalInfoListVM.SelectedItem?.Payload;
        var isBookmarkGrouping = e.AssignBookmarkGroup;
        LogUtil.AddLog($"BookMarkStatusChanged:  IsBookmarked={editedItem?.SuyonggaInfo.IsBookmarked} / BookMarkStat={editedItem?.SuyonggaInfo.BookMarkStat} / e.BookMarkStat={e.BookMarkStat} / e.AssignBookmarkGroup={isBookmarkGrouping} / ThreadId={Thread.CurrentThread.ManagedThreadId} / IsBackground={Thread.CurrentThread.IsBackground}");

        this.IsDirty = SuyonggaTotalInfoListVM.RawItems.Any(i => i.SuyonggaInfo.BookMarkStat == (BookMarkStatus.NO | BookMarkStatus.INTERIM_ADD) || i.SuyonggaInfo.BookMarkStat == (BookMarkStatus.YES | BookMarkStatus.INTERIM_REMOVE));

        if (IsDirty)
        {
            int allCnt = SuyonggaTotalInfoListVM.RawItems.Count(i => i.SuyonggaInfo.BookMarkStat == (BookMarkStatus.NO | BookMarkStatus.INTERIM_ADD) || i.SuyonggaInfo.BookMarkStat == (BookMarkStatus.YES | BookMarkStatus.INTERIM_REMOVE));
            // Add and Remove are re-evaluated on every enumeration of RawItems, so the counts and
            // any later consumer see current BookMarkStat values rather than a snapshot. Assign
            // Add before Remove: the Remove setter reads ShowBookMarkGroupPopup, which the Add
            // setter sets.
            SuyonggaInfoListToBookmarkAdd = SuyonggaTotalInfoListVM.RawItems.Where(i => i.SuyonggaInfo.BookMarkStat == (BookMarkStatus.NO | BookMarkStatus.INTERIM_ADD));
            int addCnt = SuyonggaInfoListToBookmarkAdd.Count();
            SuyonggaInfoListToBookmarkRemove = SuyonggaTotalInfoListVM.RawItems.Where(i => i.SuyonggaInfo.BookMarkStat == (BookMarkStatus.YES | BookMarkStatus.INTERIM_REMOVE));
            int removeCnt = SuyonggaInfoListToBookmarkRemove.Count();

            List<string> tempAry = [];
            string tempMsg = "- " + Res.common_InterestGroup;

            var all = $"{Res.common_All}: {allCnt}";
            string add = null;
            string remove = null;
            if (addCnt > 0)
                add = $" / {Res.common_Add}: {addCnt}";
            if (removeCnt > 0)
                remove = $" / {Res.common_Delete}: {removeCnt}";
            // Produces, e.g., "- group(All: 3 / Add: 2 / Delete: 1)", and a zero add or delete
            // part is omitted.
            tempMsg += $"({all}{add}{remove})";

            tempAry.Add(tempMsg);
            this.IsDirtyMessageList = tempAry;
        }
        else
        {
            this.IsDirtyMessageList = [];
        }

        _applyInterestSuyonggaCommand?.NotifyCanExecuteChanged();

    }
}
