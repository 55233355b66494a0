/*
 * Backs a dialog screen that lists Suyongga rows with their maintenance history for one AS company
 * query, using a paged grid model whose server query is
 * MainVM.DataQueryASCompanyManagementMaintenanceHistory. LoadAsync receives the query parameter
 * object and rewires its commands. It then calls QueryAsync, which sends a 100-row first page
 * through the grid's PageQueryCommand. Grid events come back through weak handlers that track the
 * current row, the checked rows and pending bookmark changes. The bookmark state drives IsDirty,
 * the two pending lists and the apply command. Row commands open other menus through
 * Overlay.RequestMenu, and Excel export either writes the loaded rows or re-queries the server
 * page by page into numbered files.
 */
using LanvoRix;
using FensaTia;
using FensaTia.Localization;
using ObvoTo;
using DorleZo;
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
using System.Windows.Data;
using System.Windows.Input;


namespace NorveVio;

/// <summary>
/// Members such as IsBusy, IsDirty, IsDirtyMessageList, LogStr, Overlay and MessagingService are
/// not declared here and come through the inherited DialogViewModel chain.
/// </summary>
public class ASCompanyHistoryByRemoteUnitViewModel : DialogViewModel
{
    #region Variables and Properties
    // Variables and Properties
    // AS업체
    private ASCompanyProjectCompanyInfoDtoViewModel _selectedProjectCompanyInfo;

    // Data
    private ASCompanyManagementQueryParameterDtoViewModel _queryParameterVM;
    /// <summary>
    /// Set once from ViewModelMain.Instance in the constructor; the server queries, most toasts and
    /// the sub-panel selection all go through this instance.
    /// </summary>
    public ViewModelMain MainVM { get; init; }
    /// <summary>
    /// Copied from MainVM.AppConfig.UserInfo when the view model is built.
    /// </summary>
    public UserItemInfo UserInfo { get; set; }
    public SettingByMenu MenuSetting { get; set; }

    // Description
    private string _description = "유지관리 종합정보 - 유지관리 게시판 화면 설명문";
    public string Description
    {
        get => _description;
        set => SetProperty(ref _description, value);
    }

    // AS업체
    public ASCompanyProjectCompanyInfoDtoViewModel SelectedProjectCompanyInfo
    {
        // Filled by LoadAsync from the incoming query parameter's ASCompanyProjectCompanyInfo.
        get => _selectedProjectCompanyInfo;
        set => SetProperty(ref _selectedProjectCompanyInfo, value);
    }

    // Data
    public ASCompanyManagementQueryParameterDtoViewModel QueryParameterVM
    {
        // Replaced wholesale by LoadAsync. QueryAsync pages with whichever instance is current,
        // and Excel export reads its date range from it, so command wiring done on one instance
        // does not carry over to the next.
        get => _queryParameterVM;
        set => SetProperty(ref _queryParameterVM, value);
    }

    // Column Selector

    private ColumnSelectorViewModel _columnSelectorVM;
    public ColumnSelectorViewModel ColumnSelectorVM
    {
        get => _columnSelectorVM;
        set => SetProperty(ref _columnSelectorVM, value);
    }
    /// <summary>
    /// Flipped by OnSelectColumn on each call.
    /// </summary>
    private bool _columnSelectorVisible;
    public bool ColumnSelectorVisible
    {
        get => _columnSelectorVisible;
        set => SetProperty(ref _columnSelectorVisible, value);
    }

    // BookMark Popup

    private bool _showBookMarkGroupPopup;
    private bool _hasOnlyRemoveItems;

    /// <summary>
    /// True while the pending-add list has items; within this class only
    /// SuyonggaInfoListToBookmarkAdd's setter changes it.
    /// </summary>
    public bool ShowBookMarkGroupPopup
    {
        get => _showBookMarkGroupPopup;
        set => SetProperty(ref _showBookMarkGroupPopup, value);
    }

    /// <summary>
    /// True when removals are pending and no additions are; OnApplyInterestSuyongga tests it before
    /// ShowBookMarkGroupPopup to choose the direct delete path over the group popup.
    /// </summary>
    public bool HasOnlyRemoveItems
    {
        get => _hasOnlyRemoveItems;
        set => SetProperty(ref _hasOnlyRemoveItems, value);
    }

    private IEnumerable<SuyonggaTotalInfoDtoViewModel> _suyonggaInfoListToBookmarkAdd;
    public IEnumerable<SuyonggaTotalInfoDtoViewModel> SuyonggaInfoListToBookmarkAdd
    {
        get => _suyonggaInfoListToBookmarkAdd;
        set
        {
            // The assigned value is a deferred Where query, so each assignment from
            // BookMarkStatusChanged is a new reference and counts as a change. IsNullOrEmpty then
            // enumerates RawItems as they stand at that moment.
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

    private IEnumerable<SuyonggaTotalInfoDtoViewModel> _suyonggaInfoListToBookmarkRemove;
    public IEnumerable<SuyonggaTotalInfoDtoViewModel> SuyonggaInfoListToBookmarkRemove
    {
        get => _suyonggaInfoListToBookmarkRemove;
        set
        {
            if (SetProperty(ref _suyonggaInfoListToBookmarkRemove, value))
            {
                // An empty or null remove list always clears the flag, whatever the add list
                // holds.
                if (_suyonggaInfoListToBookmarkRemove.IsNullOrEmpty())
                {
                    HasOnlyRemoveItems = false;
                    return;
                }

                // Reads ShowBookMarkGroupPopup, so the add list must be assigned before this one,
                // as BookMarkStatusChanged does. Example: 2 pending adds and 1 removal set the
                // popup true, so this becomes false; 0 adds and 1 removal leave the popup false,
                // so this becomes true.
                HasOnlyRemoveItems = !ShowBookMarkGroupPopup;
            }
        }
    }

    // Status
    private bool _isExcelExportEnabled = true;
    /// <summary>
    /// Starts true but the constructor sets it false; CanExcelExport decides from the loaded row
    /// count and does not read this flag.
    /// </summary>
    public bool IsExcelExportEnabled
    {
        get => _isExcelExportEnabled;
        set => SetProperty(ref _isExcelExportEnabled, value);
    }

    /// <summary>
    /// The constructor turns on memo register, memo show and AS register; the remaining enable
    /// flags below keep their false default in this class.
    /// </summary>
    private bool _isShowMemoEnabled;
    public bool IsShowMemoEnabled
    {
        get => _isShowMemoEnabled;
        set => SetProperty(ref _isShowMemoEnabled, value);
    }

    private bool _isRegisterMemoEnabled;
    public bool IsRegisterMemoEnabled
    {
        get => _isRegisterMemoEnabled;
        set => SetProperty(ref _isRegisterMemoEnabled, value);
    }

    private bool _isRegisterASEnabled;
    public bool IsRegisterASEnabled
    {
        get => _isRegisterASEnabled;
        set => SetProperty(ref _isRegisterASEnabled, value);
    }

    private bool _isInstallDoneManagementEnabled;
    public bool IsInstallDoneManagementEnabled
    {
        get => _isInstallDoneManagementEnabled;
        set => SetProperty(ref _isInstallDoneManagementEnabled, value);
    }

    private bool _isInstallChangeManagementEnabled;
    public bool IsInstallChangeManagementEnabled
    {
        get => _isInstallChangeManagementEnabled;
        set => SetProperty(ref _isInstallChangeManagementEnabled, value);
    }

    private bool _isRemoteUnitDumpAsNotAvailableEnabled;
    public bool IsRemoteUnitDumpAsNotAvailableEnabled
    {
        get => _isRemoteUnitDumpAsNotAvailableEnabled;
        set => SetProperty(ref _isRemoteUnitDumpAsNotAvailableEnabled, value);
    }

    private bool _isRemoteUnitDumpAsLostEnabled;
    public bool IsRemoteUnitDumpAsLostEnabled
    {
        get => _isRemoteUnitDumpAsLostEnabled;
        set => SetProperty(ref _isRemoteUnitDumpAsLostEnabled, value);
    }

    private bool _isRemoteUnitInstallCancelRetrieveEnabled;
    public bool IsRemoteUnitInstallCancelRetrieveEnabled
    {
        get => _isRemoteUnitInstallCancelRetrieveEnabled;
        set => SetProperty(ref _isRemoteUnitInstallCancelRetrieveEnabled, value);
    }

    // Filter Column
    private ItemsControlViewModel<object, DataColumnItem> _dataGridColumnFilterListVM;

    /// <summary>
    /// Built by CreateDataGridColumnFilterListViewModel and shared with ColumnSelectorVM, so a
    /// column checked in the selector changes which columns the loaded-rows Excel export writes.
    /// </summary>
    public ItemsControlViewModel<object, DataColumnItem> DataGridColumnFilterListVM
    {
        get => _dataGridColumnFilterListVM;
        set => SetProperty(ref _dataGridColumnFilterListVM, value);
    }

    private IEnumerable<DataColumnType> _checkedDataGridColumnTypeList;

    /// <summary>
    /// Rebuilt by the column list's ItemCheckedChanged handler, which then marks each configured
    /// column selected when it is fixed or its type is in this list.
    /// </summary>
    public IEnumerable<DataColumnType> CheckedDataGridColumnTypeList
    {
        get => _checkedDataGridColumnTypeList;
        set => SetProperty(ref _checkedDataGridColumnTypeList, value);
    }

    private ItemsControlViewModel<ASCompanyManagementQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel> _suyonggaTotalInfoListVM;
    /// <summary>
    /// The paged grid model, created in the constructor; commands read its Items, RawItems and
    /// CheckedRawItems, and the weak handlers listen to its events.
    /// </summary>
    public ItemsControlViewModel<ASCompanyManagementQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel> SuyonggaTotalInfoListVM
    {
        get => _suyonggaTotalInfoListVM;
        set => SetProperty(ref _suyonggaTotalInfoListVM, value);
    }

    private SuyonggaTotalInfoDtoViewModel _selectedSuyongga;
    public SuyonggaTotalInfoDtoViewModel SelectedSuyongga
    {
        get
        {
            // With exactly one row in the list, the getter returns that row regardless of what was
            // set and writes the field directly. This bypasses SetProperty, so no change notice is
            // raised and the sub-panel is not updated on this path.
            if (HasSingleSuyongga)
            {
                // RawItems projects Items, so the count and the value read the same full list;
                // the search keyword filters only the grid's view, not Items.
                _selectedSuyongga = SuyonggaTotalInfoListVM.RawItems.First();
            }
            return _selectedSuyongga;
        }
        set
        {
            if (SetProperty(ref _selectedSuyongga, value))
            {
                // A real change also pushes the row to the main window's sub-panel; setting null
                // pushes null.
                MainVM.MainWindowSubPanelVM.SuyonggaTotalInfo = _selectedSuyongga;
            }
        }
    }

    private bool _hasSingleSuyongga;
    public bool HasSingleSuyongga
    {
        get
        {
            // Recomputed on every read from Items.Count; the field only caches the last answer and
            // there is no setter, so no change notice follows a count change.
            _hasSingleSuyongga = SuyonggaTotalInfoListVM.Items.Count == 1;

            return _hasSingleSuyongga;
        }
    }

    /// <summary>
    /// True for zero rows; reads the same Items count that HasSingleSuyongga uses.
    /// </summary>
    public bool HasNoSuyongga => SuyonggaTotalInfoListVM.Items.Count <= 0;

    private PaginationQueryItemViewModel<ASCompanyManagementQueryParameterDtoViewModel> _lastPageQueryParam;
    /// <summary>
    /// QueryAsync sets it to the first-page request, and ItemsLoaded then replaces it with the
    /// grid's PageQueryDelegateParameter when that is not null.
    /// </summary>
    public PaginationQueryItemViewModel<ASCompanyManagementQueryParameterDtoViewModel> LastPageQueryParam
    {
        get => _lastPageQueryParam;
        set => SetProperty(ref _lastPageQueryParam, value);
    }
    #endregion


    #region Commands
    // Commands

    #region SelectColumnCommand
    private RelayCommand<object> _selectColumnCommand;
    /// <summary>
    /// Each command is created on the first read of its property and reused afterwards; the paired
    /// Can method guards the RelayCommand and is checked again at the start of its On method.
    /// </summary>
    public ICommand SelectColumnCommand => _selectColumnCommand ?? (_selectColumnCommand = new RelayCommand<object>(OnSelectColumn, CanSelectColumn));
    #endregion

    #region ApplyInterestSuyonggaCommand
    private RelayCommand<object> _applyInterestSuyonggaCommand;
    /// <summary>
    /// Its CanExecute reads IsDirty rather than the command argument, so BookMarkStatusChanged
    /// calls NotifyCanExecuteChanged on the field after each bookmark change.
    /// </summary>
    public ICommand ApplyInterestSuyonggaCommand => _applyInterestSuyonggaCommand ?? (_applyInterestSuyonggaCommand = new RelayCommand<object>(OnApplyInterestSuyongga, CanApplyInterestSuyongga));
    #endregion

    #region ShowMemoCommand
    private RelayCommand<object> _showMemoCommand;
    /// <summary>
    /// The same instance is handed to the grid model in the constructor, so memo requests from the
    /// grid also arrive at OnShowMemo.
    /// </summary>
    public ICommand ShowMemoCommand => _showMemoCommand ?? (_showMemoCommand = new RelayCommand<object>(OnShowMemo, CanShowMemo));
    #endregion

    #region ExcelExportCommand
    private RelayCommand<object> _excelExportCommand;
    /// <summary>
    /// Also placed on QueryParameterVM in the constructor and again in LoadAsync.
    /// </summary>
    public ICommand ExcelExportCommand => _excelExportCommand ?? (_excelExportCommand = new RelayCommand<object>(OnExcelExport, CanExcelExport));
    #endregion

    #region QueryCommand
    private RelayCommand<object> _queryCommand;
    /// <summary>
    /// Also placed on QueryParameterVM, so the query parameter view can start a query through it.
    /// </summary>
    public ICommand QueryCommand => _queryCommand ?? (_queryCommand = new RelayCommand<object>(OnQuery, CanQuery));
    #endregion

    #region RegisterMemoCommand
    private RelayCommand<object> _registerMemoCommand;
    public ICommand RegisterMemoCommand => _registerMemoCommand ?? (_registerMemoCommand = new RelayCommand<object>(OnRegisterMemo, CanRegisterMemo));
    #endregion

    #region MeterHistoryByDayPerSuyonggaCommand
    private RelayCommand<object> _meterHistoryByDayPerSuyonggaCommand;
    public ICommand MeterHistoryByDayPerSuyonggaCommand => _meterHistoryByDayPerSuyonggaCommand ?? (_meterHistoryByDayPerSuyonggaCommand = new RelayCommand<object>(OnMeterHistoryByDayPerSuyongga, CanMeterHistoryByDayPerSuyongga));
    #endregion

    #region RegisterASCommand
    private RelayCommand<object> _registerASCommand;
    public ICommand RegisterASCommand => _registerASCommand ?? (_registerASCommand = new RelayCommand<object>(OnRegisterAS, CanRegisterAS));
    #endregion

    #region RegisterASHistoryCommand
    private RelayCommand<object> _registerASHistoryCommand;
    public ICommand RegisterASHistoryCommand => _registerASHistoryCommand ?? (_registerASHistoryCommand = new RelayCommand<object>(OnRegisterASHistory, CanRegisterASHistory));
    #endregion


    #region MaintenanceHistoryBySuyonggaCommand
    private RelayCommand<object> _maintenanceHistoryBySuyonggaCommand;
    public ICommand MaintenanceHistoryBySuyonggaCommand => _maintenanceHistoryBySuyonggaCommand ?? (_maintenanceHistoryBySuyonggaCommand = new RelayCommand<object>(OnMaintenanceHistoryBySuyongga, CanMaintenanceHistoryBySuyongga));
    #endregion

    #region MaintenanceManagementDetailViewCommand
    private RelayCommand<object> _maintenanceManagementDetailViewCommand;
    public ICommand MaintenanceManagementDetailViewCommand => _maintenanceManagementDetailViewCommand ?? (_maintenanceManagementDetailViewCommand = new RelayCommand<object>(OnMaintenanceManagementDetailView, CanMaintenanceManagementDetailView));
    #endregion

    #endregion
    /// <summary>
    /// Builds a default query parameter, the grid model and the column filter. The grid's LoadAsync
    /// is started without awaiting, and the first real query runs later from this class's
    /// LoadAsync.
    /// </summary>
    public ASCompanyHistoryByRemoteUnitViewModel(ViewModelBase parentViewModel = null) : base(parentViewModel)
    {
        WhoAmI = "단말기 AS업체 유지관리이력 VM";
        MainVM = ViewModelMain.Instance;
        UserInfo = MainVM.AppConfig.UserInfo;

        TitleText = "단말기 AS업체 유지관리이력";
        // AS 전체정보
        QueryParameterVM = new ASCompanyManagementQueryParameterDtoViewModel(this) { QueryCommand = QueryCommand, ExcelExportCommand = ExcelExportCommand };
        // The same value is applied again in LoadAsync, because LoadAsync swaps in a different
        // QueryParameterVM.
        QueryParameterVM.QueryFilterVM.MoreFilterHeight = 510;

        IsRegisterMemoEnabled = true;
        IsShowMemoEnabled = true;
        IsRegisterASEnabled = true;
        IsExcelExportEnabled = false;

        // The backing field has no initializer, so on a new instance this block runs and is the
        // only place the grid model and its handlers are set up.
        if (SuyonggaTotalInfoListVM == null)
        {
            // Display name is the Suyongga title and category the Suyongga number, with a null
            // number mapped to an empty string; PageQueryDelegate is the same server query that
            // ExcelQueryAsync calls directly.
            SuyonggaTotalInfoListVM = new ItemsControlViewModel<ASCompanyManagementQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>(MainVM)
            {
                IsTitleVisible = false,
                GetItemDisplayNameDelegate = item => item.SuyonggaInfo.SuyonggaTitle,
                GetItemCategoryDelegate = item => item.SuyonggaInfo.SuyonggaNumber ?? "",
                PageQueryDelegate = MainVM.DataQueryASCompanyManagementMaintenanceHistory
            };
            // Keeps every row while SearchKeyword is blank; otherwise keeps rows whose title
            // contains the keyword after both are lower-cased, so "ab" matches a title "xABy".
            // Objects that are not Suyongga rows always pass.
            SuyonggaTotalInfoListVM.Filter = obj =>
            {
                if (obj is SuyonggaTotalInfoDtoViewModel item)
                {
                    var text = SuyonggaTotalInfoListVM.SearchKeyword;
                    if (string.IsNullOrWhiteSpace(text))
                    {
                        return true;
                    }
                    else
                    {
                        text = text.ToLower();
                        return (item.SuyonggaInfo.SuyonggaTitle.ToLower().Contains(text));
                    }
                }
                else
                {
                    return true;
                }
            };
            // InitiaizeVM runs before LoadAsync; LoadAsync is not awaited, so the constructor can
            // return while it is still running.
            SuyonggaTotalInfoListVM.InitiaizeVM();
            SuyonggaTotalInfoListVM.LoadAsync();

            // The grid raises memo requests with this command, so they pass through CanShowMemo
            // and OnShowMemo like the toolbar ones.
            SuyonggaTotalInfoListVM.ShowMemoCommand = ShowMemoCommand;

            // Weak subscriptions keep the grid model's events from holding this view model alive;
            // every handler added here has a matching RemoveHandler in Dispose, and any new one
            // needs a match there too.
            WeakEventManager<ItemsControlViewModel<ASCompanyManagementQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>, RunResultEventArgs>.AddHandler(SuyonggaTotalInfoListVM, nameof(SuyonggaTotalInfoListVM.RunCompleted), RunCompleted);
            WeakEventManager<ItemsControlViewModel<ASCompanyManagementQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>, EventArgs>.AddHandler(SuyonggaTotalInfoListVM, nameof(SuyonggaTotalInfoListVM.ItemsLoaded), ItemsLoaded);

            WeakEventManager<ItemsControlViewModel<ASCompanyManagementQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>, NotifyCollectionChangedEventArgs>.AddHandler(SuyonggaTotalInfoListVM, nameof(SuyonggaTotalInfoListVM.ItemCollectionChanged), ItemCollectionChanged);

            WeakEventManager<ItemsControlViewModel<ASCompanyManagementQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>, ItemsControlViewModel<ASCompanyManagementQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>.ItemSelectionChangedEventArgs>.AddHandler(SuyonggaTotalInfoListVM, nameof(SuyonggaTotalInfoListVM.ItemSelectionChanged), ItemSelectionChanged);
            WeakEventManager<ItemsControlViewModel<ASCompanyManagementQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>, ItemsControlViewModel<ASCompanyManagementQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>.ItemSelectionChangedEventArgs>.AddHandler(SuyonggaTotalInfoListVM, nameof(SuyonggaTotalInfoListVM.ItemCheckedChanged), ItemCheckedChanged);

            WeakEventManager<ItemsControlViewModel<ASCompanyManagementQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>, ItemsControlViewModel<ASCompanyManagementQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>.CellSelectionChangedEventArgs>.AddHandler(SuyonggaTotalInfoListVM, nameof(SuyonggaTotalInfoListVM.SelectedCellCollectionChanged), SelectedCellCollectionChanged);
            WeakEventManager<ItemsControlViewModel<ASCompanyManagementQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>, ItemsControlViewModel<ASCompanyManagementQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>.CellDoubleClickEventArgs>.AddHandler(SuyonggaTotalInfoListVM, nameof(SuyonggaTotalInfoListVM.CellDoubleClick), CellDoubleClick);

            WeakEventManager<ItemsControlViewModel<ASCompanyManagementQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>, BookMarkStatusChangedEventArgs>.AddHandler(SuyonggaTotalInfoListVM, nameof(SuyonggaTotalInfoListVM.BookMarkStatusChanged), BookMarkStatusChanged);

            // Initial selection comes from the grid's SelectedItem, or null when none is selected;
            // a non-null value goes through the setter to the sub-panel.
            SelectedSuyongga = SuyonggaTotalInfoListVM.SelectedItem?.Payload;
        }

        // One column-filter model, keyed by this screen's filter target, serves both the filter
        // list and the column selector.
        DataGridColumnFilterListVM = CreateDataGridColumnFilterListViewModel(DataGridColumnFilterTarget.AS업체_유지관리이력_단말기);

        // Column Selector
        ColumnSelectorVM = new(this) { DataGridColumnFilterListVM = DataGridColumnFilterListVM };

        // Creates the shared per-menu settings dictionary on MainVM only when it is missing and
        // leaves an existing one untouched.
        if (MainVM.SettingByMenuDict == null)
            MainVM.SettingByMenuDict = new();

    }

    #region For Menu Description

    // For Menu Description
    public override bool CanManualView(object obj)
    {
        return base.CanManualView(obj);
    }

    public override void OnManualView(object obj)
    {
        base.OnManualView(obj);
        // After the base handling, opens the manual web menu with ManualLinkUrl as its load
        // parameter.
        Overlay.RequestMenu(MenuType.MANUAL_WEB, loadParam: ManualLinkUrl);
    }
    #endregion

    // Command Methods

    #region OnSelectColumn
    private bool CanSelectColumn(object obj) => true;
    private void OnSelectColumn(object obj)
    {
        try
        {
            if (!CanSelectColumn(obj))
                return;

            LogUtil.AddLog(@$"{Res.common_SelectColumn}: obj={obj}");
            LogUtil.AddLog(@$"ColumnSelectorVisible={ColumnSelectorVisible}");

            // Each call toggles the selector panel: hidden becomes shown and shown becomes hidden.
            ColumnSelectorVisible = !ColumnSelectorVisible;

            var list = this.ColumnSelectorVM.DataGridColumnFilterListVM;
        }
        catch (Exception e)
        {
            LogUtil.AddLog($"{e.GetType()}\r\n{e.Message}\r\n{e.StackTrace}", LogType.ERROR);
        }
    }
    #endregion

    #region OnApplyInterestSuyonggaCommand
    private bool CanApplyInterestSuyongga(object obj)
    {
        // Enabled only while BookMarkStatusChanged has found pending bookmark changes.
        if (IsDirty)
            return true;

        return false;
    }

    private async void OnApplyInterestSuyongga(object obj)
    {
        try
        {
            if (!CanApplyInterestSuyongga(obj))
                return;

            LogUtil.AddLog(@$"{Res.common_ApplyFavoriteSuyongga}: obj={obj}");

            string? errorLog = null;

            // Pending removals with no additions go straight to the server as one delete. Any
            // pending addition, with or without removals, goes to the interest group menu instead.
            // With neither flag set, nothing happens.
            if (this.HasOnlyRemoveItems)
            {
                LogUtil.AddLog($"BookMark Remove Process...: Target Items = {SuyonggaInfoListToBookmarkRemove.Count()}", LogType.DEBUG);

                // Local Function to Bookmark Remove
                async Task asyncSetBookmarkRemoveProgressAction(IProgress<string> progress)
                {
                    LogUtil.AddLog($"RunActionInProgressAsync:  (ThreadId: {System.Threading.Thread.CurrentThread.ManagedThreadId} / IsBackground: {System.Threading.Thread.CurrentThread.IsBackground})", LogType.DEBUG);
                    progress?.Report($"{Res.common_Delete}: {Res.common_Begin}");

                    // The local function runs inside RunActionInProgressAsync, which supplies the
                    // progress reporter. It enumerates the deferred remove list at call time and
                    // sends all pending removals in one DELETE call, whose result keeps the
                    // overall query outcome apart from the per-item success and failure lists.
                    var listResult = await MainVM.FundamentalDataSaveInterestGroupItem(SuyonggaInfoListToBookmarkRemove, SetType.DELETE);

                    var execResult = listResult.QueryResult;
                    if (execResult.IsSuccess)
                    {
                        var successList = listResult.ResultData.SuccessList;
                        var failList = listResult.ResultData.FailList;

                        LogUtil.AddLog($"successList={successList.Count()} / failList={failList.Count()}");
                        // A partial failure is reported as counts only, and the reload message
                        // below is still sent.
                        if (failList.Any())
                        {
                            BeginInvoke(() => DialogManager.Alert(Overlay, $"일부 수용가 처리 실패\r\n- 성공: {successList.Count()} / 실패: {failList.Count()}"));
                        }

                        // Send Message - FavoriteSuyonggaBoard Reload
                        var msg = new DataReloadRequestMessageWithTarget<MenuType>(new List<MenuType> { MainVM.CurrentTotalMenuItem.MenuID, MainVM.LastAccessMenuItem.MenuID, MenuType.AS업체_유지관리이력_단말기 }.Distinct().ToList(), MenuType.AS업체_유지관리이력_단말기);
                        // Targets are the current menu, the last accessed menu and this screen,
                        // with duplicates removed by Distinct; this screen's own InitMessaging
                        // handler matches its menu type, so it reloads itself.
                        MessagingService.SendMessage(msg);
                    }
                    else
                    {
                        // The failure text joins the list's ErrorLog, the result code with its
                        // display error code, and the reason, one per line. It is logged and
                        // alerted, and no reload message is sent.
                        errorLog = $"{listResult.ErrorLog}\r\n- {execResult.ResultCode}({Res.common_ErrorCode}: {execResult.ResultErrorCodeDisplay})\r\n- {execResult.Reason}";
                        LogUtil.AddLog(errorLog, LogType.ERROR);
                        BeginInvoke(() =>
                        {
                            DialogManager.Alert(Overlay, errorLog);
                        });
                    }

                    progress?.Report($"{Res.common_Delete}: {Res.common_End}");
                }

                await RunActionInProgressAsync(asyncSetBookmarkRemoveProgressAction, Res.common_BookmarkSuyongga);


            }

            else if (this.ShowBookMarkGroupPopup)
            {
                // Post 관심수용가 그룹 팝업
                var bookmarkTargetItems = this.SuyonggaInfoListToBookmarkAdd.Union(SuyonggaInfoListToBookmarkRemove);

                // Union merges the pending adds and removes and drops duplicates; an empty union
                // throws, and the outer catch only logs it.
                if (bookmarkTargetItems.Count() <= 0)
                {
                    throw new TargetParameterCountException($"bookmarkTargetItems count is 0");
                }

                // The merged items go to the interest group menu together with this screen's menu
                // type; no server call is made from this path.
                LogUtil.AddLog($"BookMark Add/Remove Process...: Target Items = {bookmarkTargetItems.Count()}", LogType.DEBUG);

                // 관심수용가 탭 추가
                IOverlayExtension.RequestMenu(MainVM, MenuType.관심그룹, null, false, null, MenuType.AS업체_유지관리이력_단말기, bookmarkTargetItems);
            }
        }
        catch (Exception e)
        {
            LogUtil.AddLog($"{e.GetType()}\r\n{e.Message}\r\n{e.StackTrace}", LogType.ERROR);
        }
    }
    #endregion

    #region CanShowMemo
    private bool CanShowMemo(object obj)
    {
        // Accepts a non-empty list or a single row; null, an empty list or any other type disables
        // the command.
        if (obj is IEnumerable<SuyonggaTotalInfoDtoViewModel> itemList)
        {
            if (!itemList.IsNullOrEmpty()) return true;
        }
        if (obj is SuyonggaTotalInfoDtoViewModel itemSingle)
        {
            return true;
        }

        return false;
    }
    #endregion

    #region OnShowMemo
    private async void OnShowMemo(object obj)
    {
        try
        {
            if (!CanShowMemo(obj))
                return;

            LogUtil.AddLog(@$"{Res.common_MemoShow}: obj={obj}");

            // For a list argument, the checked grid rows decide rather than the list's contents:
            // exactly one checked row is required, and none or several produce a toast.
            if (obj is IEnumerable<SuyonggaTotalInfoDtoViewModel> itemList && !itemList.IsNullOrEmpty())
            {
                // 체크 항목 조건 판단
                if (SuyonggaTotalInfoListVM.CheckedRawItems.IsNullOrEmpty())
                {
                    MainVM.ToastAsync(Res.common_NoSelectedItems);
                    return;
                }

                if (SuyonggaTotalInfoListVM.CheckedRawItems.Count() > 1)
                {
                    MainVM.ToastAsync(Res.common_SelectSingleItemOnly);
                    return;
                }
                var currentSelectedItem = SuyonggaTotalInfoListVM.CheckedRawItems.FirstOrDefault();

                // The memo board detail opens only when the row's memo reports itself valid;
                // otherwise a toast is shown.
                if (currentSelectedItem.SuyonggaInfo.SuyonggaMemo.IsValidSuyonggaMemo)
                {
                    // 수용가 메모 팝업
                    await Overlay.RequestMenu(MenuType.수용가메모게시판_상세보기, loadParam: currentSelectedItem);
                }
                else
                {
                    MainVM.ToastAsync("등록된 메모가 없습니다!");
                }
                return;
            }

            // A single-row argument is used directly, without looking at the checked rows.
            if (obj is SuyonggaTotalInfoDtoViewModel item)
            {
                if (item.SuyonggaInfo.SuyonggaMemo.IsValidSuyonggaMemo)
                {
                    // 수용가 메모 팝업
                    await Overlay.RequestMenu(MenuType.수용가메모게시판_상세보기, loadParam: item);
                }
                else
                {
                    MainVM.ToastAsync("등록된 메모가 없습니다!");
                }
                return;
            }

            // 아무 처리 없이 Popup이 꺼지면
            MainVM.ToastAsync(Res.common_NoSelectedItems);
        }
        catch (Exception e)
        {
            LogUtil.AddLog($"{e.GetType()}\r\n{e.Message}\r\n{e.StackTrace}", LogType.ERROR);
        }
    }
    #endregion

    #region OnExcelExport
    private bool CanExcelExport(object obj)
    {
        // Disabled when the grid has no loaded rows; the all-pages path is gated by this same
        // loaded-row count even though it re-queries the server.
        if (SuyonggaTotalInfoListVM.Items.Count() == 0)
            return false;

        return true;
    }


    private async void OnExcelExport(object obj)
    {
        try
        {
            if (!CanExcelExport(obj))
                return;

            LogUtil.AddLog(@$"{Res.common_Excel} 내보내기: obj={obj}");

            // Three labelled buttons: an OK result exports the rows already in Items, APPLY
            // re-queries every page from the server, and any other result does nothing.
            var result = DialogManager.ConfirmAlt(Overlay, $@"{Localization.Res.app_ExcelExportTypeQuestion}", isDefault: false, altButtonTextList: ["현재", "전체", "취소"]);
            if (result == DialogReturnType.OK)
            {
                // An empty or null path ends the export before any progress work starts.
                string filepath = UtilExcel.OpenExcelSaveDialog("유지관리게시판", false);
                if (string.IsNullOrEmpty(filepath))
                {
                    return;
                }

                await RunActionInProgressAsync(
                    async (progress) =>
                    {
                        LogUtil.AddLog($"RunActionInProgressAsync:  (ThreadId: {System.Threading.Thread.CurrentThread.ManagedThreadId} / IsBackground: {System.Threading.Thread.CurrentThread.IsBackground})", LogType.DEBUG);
                        progress?.Report($"{Res.common_Excel}: {Res.common_Begin}");

                        var dt = new DataTable();

                        {
                            var dics = new List<Dictionary<string, string>>();
                            // Rows are converted on a worker thread. Each row's dictionary gets
                            // the columns checked in ColumnSelectorVM, then FixColumnAdd is
                            // applied for this menu type.
                            await Task.Run(() =>
                            {
                                foreach (var row in SuyonggaTotalInfoListVM.Items.Select(c => c.Payload))
                                {
                                    Dictionary<string, string> dic = [];
                                    if (ColumnSelectorVM is not null)
                                    {
                                        dic.AddRange(ColumnSelectorVM.DataGridColumnFilterListVM.CheckedItems.Select(i => ExcelConvertManager.CheckColumnByDic(i.Payload, row).FirstOrDefault()));
                                    }
                                    ExcelConvertManager.FixColumnAdd(MenuType.AS업체_유지관리이력_단말기, dic, row);


                                    dics.Add(dic);
                                }
                            });
                            // Sorted descending by the value at position 1 of each row's
                            // dictionary, compared as strings, so "9" sorts ahead of "10".
                            dt = dics.OrderByDescending(c => c.ToList()[1].Value).ToList().ConvertToDataTable();
                        }
                        var supDic = new Dictionary<string, string>();
                        // The query period is the current filter's start and end dates, each
                        // formatted yyyy-MM-dd and joined by a hyphen.
                        supDic.Add("조회기간", $"{QueryParameterVM.QueryFilterVM.CurrentQueryFilterItem.StartDate.ToString("yyyy-MM-dd")}-{QueryParameterVM.QueryFilterVM.CurrentQueryFilterItem.EndDate.ToString("yyyy-MM-dd")}");

                        // One call writes all loaded rows to the chosen path; the paged path
                        // writes one file per page instead.
                        UtilExcel.PagingExcelExport(filepath, "유지관리게시판", supDic, dt, true);
                        progress?.Report($"{Res.common_Excel}: {Res.common_End}");
                    },
                    ""
                    );
                return;
            }
            else if (result == DialogReturnType.APPLY)
            {
                string filepath = UtilExcel.OpenExcelSaveDialog("유지관리게시판", false);
                if (string.IsNullOrEmpty(filepath))
                {
                    return;
                }

                await RunActionInProgressAsync(
                    async (progress) =>
                    {
                        LogUtil.AddLog($"RunActionInProgressAsync:  (ThreadId: {System.Threading.Thread.CurrentThread.ManagedThreadId} / IsBackground: {System.Threading.Thread.CurrentThread.IsBackground})", LogType.DEBUG);
                        progress?.Report($"{Res.common_Begin ?? ""}");
                        // The page count rounds up at 10000 rows per page: 25,000 rows give 3
                        // pages and 10,000 give 1. With TotalItemsCount 0 the range is empty and
                        // no file is written.
                        var totalPageindex = (int)Math.Ceiling(SuyonggaTotalInfoListVM.TotalItemsCount / 10000.0);
                        var ListPage = Enumerable.Range(1, totalPageindex);
                        foreach (var page in ListPage)
                        {
                            // Each page is a separate request of size 10000 with AsAsync set,
                            // awaited before the next, so pages are queried and written one at a
                            // time in order.
                            var queryParam = new PaginationQueryItemViewModel<ASCompanyManagementQueryParameterDtoViewModel>(PageMoveType.InitPage, 0, page, 10000, QueryParameterVM)
                            {
                                AsAsync = true,
                            };
                            await ExcelQueryAsync(filepath, queryParam, ColumnSelectorVM);
                        }

                    },
                    ""
                    );
                return;
            }
        }
        catch (Exception c)
        {
            LogUtil.AddLog($"{c.GetType()}\r\n{c.Message}\r\n{c.StackTrace}", LogType.ERROR);
        }
    }
    /// <summary>
    /// Queries one page and writes it to its own workbook, using MainVM's progress runner rather
    /// than this view model's. A loadParam of any other type does nothing.
    /// </summary>
    public async Task ExcelQueryAsync(string path, object loadParam, ColumnSelectorViewModel? colvm = null)
    {
        try
        {
            if (loadParam is PaginationQueryItemViewModel<ASCompanyManagementQueryParameterDtoViewModel> param)
            {

                await MainVM.RunActionInProgressAsync(async (progress) =>
                {
                    LogUtil.AddLog($"RunActionInProgressAsync: {System.Threading.Thread.CurrentThread.ManagedThreadId} / IsBackground: {System.Threading.Thread.CurrentThread.IsBackground})", LogType.ERROR);
                    progress?.Report($"{Res.common_Begin ?? ""}");
                    progress?.Report($"엑셀 {param.TargetPageIndex}페이지 출력");
                    LogUtil.AddLog("Start Excel Export 서버조회시작: " + DateTime.Now.ToString("HH:mm:ss") + ")", LogType.ERROR);
                    // The same query the grid's PageQueryDelegate uses, called here directly for
                    // the requested page.
                    var listResult = await MainVM.DataQueryASCompanyManagementMaintenanceHistory(param, false);

                    if (listResult.QueryResult.IsSuccess)
                    {
                        var result = listResult.ResultData.Items;
                        LogUtil.AddLog("End Excel Export 서버조회종료 / 가공시작: " + DateTime.Now.ToString("HH:mm:ss") + ")", LogType.ERROR);
                        // An empty page is only logged and produces no file.
                        if (!result.IsNullOrEmpty())
                        {
                            var dics = new List<Dictionary<string, string>>();
                            await Task.Run(() =>
                            {
                                foreach (var row in result)
                                {
                                    Dictionary<string, string> dic = [];
                                    if (colvm is not null)
                                    {
                                        dic.AddRange(colvm.DataGridColumnFilterListVM.CheckedItems.Select(i => ExcelConvertManager.CheckColumnByDic(i.Payload, row).FirstOrDefault()));
                                    }
                                    ExcelConvertManager.FixColumnAdd(MenuType.AS업체_유지관리이력_단말기, dic, row);

                                    dics.Add(dic);
                                }
                            });
                            var dt = dics.OrderByDescending(c => c.ToList()[1].Value).ToList().ConvertToDataTable();
                            // Drops the last five characters, which removes a ".xlsx" ending, and
                            // appends the page number: "report.xlsx" becomes "report_2.xlsx" for
                            // page 2.
                            string name = path.Substring(0, path.Length - 5);
                            LogUtil.AddLog("End Excel Export 가공종료/엑셀출력시작: " + DateTime.Now.ToString("HH:mm:ss") + ")", LogType.ERROR);
                            var supDic = new Dictionary<string, string>();
                            supDic.Add("조회기간", $"{QueryParameterVM.QueryFilterVM.CurrentQueryFilterItem.StartDate.ToString("yyyy-MM-dd")}-{QueryParameterVM.QueryFilterVM.CurrentQueryFilterItem.EndDate.ToString("yyyy-MM-dd")}");
                            UtilExcel.PagingExcelExport($@"{name}_{param.TargetPageIndex}.xlsx", "유지관리게시판", supDic, dt, false);
                            LogUtil.AddLog("End Excel Export 엑셀출력종료: " + DateTime.Now.ToString("HH:mm:ss") + ")", LogType.ERROR);
                        }
                        else
                        {
                            LogUtil.AddLog("Excel Export 서버조회종료 RowCount = 0 ; " + DateTime.Now.ToString("HH:mm:ss") + ")", LogType.ERROR);
                        }
                    }
                    else
                    {
                        // A failed page shows an alert naming that page. This method does not
                        // rethrow, so the caller's loop goes on to the next page.
                        var errLog = $"{listResult.ErrorLog}\r\n- {listResult.QueryResult.ResultCode}({Res.common_ErrorCode}: {listResult.QueryResult.ResultErrorCodeDisplay})\r\n- {listResult.QueryResult.Reason}";
                        LogUtil.AddLog(errLog, LogType.ERROR);
                        BeginInvoke(() => DialogManager.Alert(Overlay, $"엑셀 {param.TargetPageIndex}페이지 출력 실패\r\n{errLog}"));
                    }
                }, "");
            }
        }
        catch (Exception e)
        {
            LogUtil.AddLog($"{e.GetType()}\r\n{e.Message}\r\n{e.StackTrace}", LogType.ERROR);
            IsBusy = false;
            return;
        }
        finally
        {
            // Runs on every exit, so each page resets LogStr and IsBusy, even while later pages of
            // the same export are still to come.
            LogStr = "";
            IsBusy = false;
        }
    }

    #endregion

    #region ApplySettingCommand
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

            LogUtil.AddLog(@$"조회: obj={obj}");

            // Always passes the current QueryParameterVM, so the query uses whatever filter values
            // are bound to that instance.
            await QueryAsync(QueryParameterVM);
        }
        catch (Exception e)
        {
            LogUtil.AddLog($"{e.GetType()}\r\n{e.Message}\r\n{e.StackTrace}", LogType.ERROR);
        }
    }
    #endregion

    #region CanRegisterMemo
    private bool CanRegisterMemo(object obj)
    {
        // Enabled only for a non-empty Suyongga list; unlike CanShowMemo, a single row or null
        // disables it.
        if (obj is IEnumerable<SuyonggaTotalInfoDtoViewModel> itemList)
        {
            if (!itemList.IsNullOrEmpty()) return true;
        }

        return false;
    }
    #endregion
    #region OnRegisterMemo
    private async void OnRegisterMemo(object obj)
    {
        try
        {
            if (!CanRegisterMemo(obj))
                return;

            LogUtil.AddLog(@$"메모등록: obj={obj}");

            // The whole list, of any length, becomes the memo register menu's load parameter.
            if (obj is IEnumerable<SuyonggaTotalInfoDtoViewModel> itemList)
            {
                // 수용가 메모 팝업
                await Overlay.RequestMenu(MenuType.수용가메모게시판_등록, loadParam: itemList);
            }

            else
            {
                // 아무 처리 없이 Popup이 꺼지면
                Overlay.ToastAsync(Res.common_NoSelectedItems);
            }
        }
        catch (Exception e)
        {
            LogUtil.AddLog($"{e.GetType()}\r\n{e.Message}\r\n{e.StackTrace}", LogType.ERROR);
        }
    }
    #endregion

    #region CanRegisterAS
    private bool CanRegisterAS(object obj)
    {
        if (obj is IEnumerable<SuyonggaTotalInfoDtoViewModel> itemList)
        {
            if (!itemList.IsNullOrEmpty()) return true;
        }

        return false;
    }
    #endregion
    #region OnRegisterAS
    private async void OnRegisterAS(object obj)
    {
        try
        {
            if (!CanRegisterAS(obj))
                return;

            LogUtil.AddLog(@$"AS접수: obj={obj}");

            if (obj is IEnumerable<SuyonggaTotalInfoDtoViewModel> itemList)
            {
                if (itemList.IsNullOrEmpty())
                {
                    Overlay.ToastAsync(Res.common_NoSelectedItems);
                    return;
                }
                // AS접수 팝업
                await Overlay.RequestMenu(MenuType.AS요청게시판_접수, loadParam: (itemList, EditModeType.NEW));
                return;
            }

            // 아무 처리 없이 Popup이 꺼지면
            Overlay.ToastAsync(Res.common_NoSelectedItems);
        }
        catch (Exception e)
        {
            LogUtil.AddLog($"{e.GetType()}\r\n{e.Message}\r\n{e.StackTrace}", LogType.ERROR);
        }
    }
    #endregion

    #region CanRegisterASHistory
    private bool CanRegisterASHistory(object obj)
    {
        if (obj is IEnumerable<SuyonggaTotalInfoDtoViewModel> itemList)
        {
            if (!itemList.IsNullOrEmpty()) return true;
        }

        return false;
    }
    #endregion
    #region OnRegisterASHistory
    private async void OnRegisterASHistory(object obj)
    {
        try
        {
            if (!CanRegisterASHistory(obj))
                return;

            LogUtil.AddLog(@$"AS이력등록: obj={obj}");

            if (obj is IEnumerable<SuyonggaTotalInfoDtoViewModel> itemList)
            {
                if (itemList.IsNullOrEmpty())
                {
                    Overlay.ToastAsync(Res.common_NoSelectedItems);
                    return;
                }
                // Unlike the checked-row commands, this one counts the passed list itself and
                // accepts exactly one item.
                if (itemList.Count() > 1)
                {
                    MainVM.ToastAsync(Res.common_SelectSingleItemOnly);
                    return;
                }
                // AS이력 입력 팝업
                await Overlay.RequestMenu(MenuType.AS요청게시판_이력등록, loadParam: (itemList, EditModeType.NEW));
                return;
            }

            // 아무 처리 없이 Popup이 꺼지면
            Overlay.ToastAsync(Res.common_NoSelectedItems);
        }
        catch (Exception e)
        {
            LogUtil.AddLog($"{e.GetType()}\r\n{e.Message}\r\n{e.StackTrace}", LogType.ERROR);
        }
    }
    #endregion


    #region CanMeterHistoryByDayPerSuyongga
    private bool CanMeterHistoryByDayPerSuyongga(object obj)
    {
        if (obj is IEnumerable<SuyonggaTotalInfoDtoViewModel> itemList)
        {
            if (!itemList.IsNullOrEmpty()) return true;
        }

        return false;
    }
    #endregion
    #region OnMeterHistoryByDayPerSuyongga
    private async void OnMeterHistoryByDayPerSuyongga(object obj)
    {
        try
        {
            if (!CanMeterHistoryByDayPerSuyongga(obj))
                return;

            LogUtil.AddLog(@$"일단위 수용가 검침이력: obj={obj}");

            // The list argument only enables the command; the checked grid rows decide which
            // Suyongga opens, and exactly one must be checked.
            if (SuyonggaTotalInfoListVM.CheckedRawItems.IsNullOrEmpty())
            {
                MainVM.ToastAsync(Res.common_NoSelectedItems);
                return;
            }

            if (SuyonggaTotalInfoListVM.CheckedRawItems.Count() > 1)
            {
                MainVM.ToastAsync(Res.common_SelectSingleItemOnly);
                return;
            }

            // The popup gets every raw row plus the chosen one. QueryFilterVM = { ... } has no
            // new, so it sets ExtraInfoDeliveryQueryFilterItem on the QueryFilterVM that the new
            // parameter object already holds, copying this screen's start and end dates.
            var suyonggaInfo = SuyonggaTotalInfoListVM.CheckedRawItems.FirstOrDefault();

            // 일단위 수용가 검침이력 팝업
            var queryParam = new OverallBySuyonggaQueryParameterDtoViewModel()
            {
                SuyonggaTotalInfoList = SuyonggaTotalInfoListVM.RawItems,
                SelectedSuyonggaInfo = suyonggaInfo,
                QueryFilterVM = { ExtraInfoDeliveryQueryFilterItem = new QueryFilterBaseDtoViewModel(2020, 2035, 1, 12, true) { StartDate = QueryParameterVM.QueryFilterVM.CurrentQueryFilterItem.StartDate, EndDate = QueryParameterVM.QueryFilterVM.CurrentQueryFilterItem.EndDate } }
            };
            await Overlay.RequestMenu(MenuType.수용가별종합정보, loadParam: queryParam);
        }
        catch (Exception e)
        {
            LogUtil.AddLog($"{e.GetType()}\r\n{e.Message}\r\n{e.StackTrace}", LogType.ERROR);
        }
    }
    #endregion


    #region CanMaintenanceHistoryBySuyongga
    private bool CanMaintenanceHistoryBySuyongga(object obj)
    {
        if (obj is IEnumerable<SuyonggaTotalInfoDtoViewModel> itemList)
        {
            if (!itemList.IsNullOrEmpty()) return true;
        }

        return false;
    }
    #endregion
    #region OnMaintenanceHistoryBySuyongga
    private async void OnMaintenanceHistoryBySuyongga(object obj)
    {
        try
        {
            if (!CanMaintenanceHistoryBySuyongga(obj))
                return;

            LogUtil.AddLog(@$"수용가별 유지관리이력: obj={obj}");

            if (SuyonggaTotalInfoListVM.CheckedRawItems.IsNullOrEmpty())
            {
                MainVM.ToastAsync(Res.common_NoSelectedItems);
                return;
            }

            if (SuyonggaTotalInfoListVM.CheckedRawItems.Count() > 1)
            {
                MainVM.ToastAsync(Res.common_SelectSingleItemOnly);
                return;
            }

            // Only the single checked row is sent, as SelectedSuyongga of a fresh parameter
            // object.
            var suyonggaInfo = SuyonggaTotalInfoListVM.CheckedRawItems.FirstOrDefault();

            var queryParam = new MeterHistoryPerSuyonggaByDayHourQueryParameterDtoViewModel()
            {
                SelectedSuyongga = suyonggaInfo
            };
            await Overlay.RequestMenu(MenuType.수용가별유지관리이력, loadParam: queryParam);
        }
        catch (Exception e)
        {
            LogUtil.AddLog($"{e.GetType()}\r\n{e.Message}\r\n{e.StackTrace}", LogType.ERROR);
        }
    }
    #endregion

    #region CanMaintenanceManagementDetailView
    private bool CanMaintenanceManagementDetailView(object obj)
    {
        if (obj is IEnumerable<SuyonggaTotalInfoDtoViewModel> itemList)
        {
            if (!itemList.IsNullOrEmpty()) return true;
        }

        return false;
    }
    #endregion
    #region OnMaintenanceManagementDetailView
    private async void OnMaintenanceManagementDetailView(object obj)
    {
        try
        {
            if (!CanMaintenanceManagementDetailView(obj))
                return;

            LogUtil.AddLog(@$"유지관리게시판 상세보기: obj={obj}");

            if (SuyonggaTotalInfoListVM.CheckedRawItems.IsNullOrEmpty())
            {
                MainVM.ToastAsync(Res.common_NoSelectedItems);
                return;
            }

            if (SuyonggaTotalInfoListVM.CheckedRawItems.Count() > 1)
            {
                MainVM.ToastAsync(Res.common_SelectSingleItemOnly);
                return;
            }

            var suyonggaInfo = SuyonggaTotalInfoListVM.CheckedRawItems.FirstOrDefault();

            // A row without maintenance history gets a toast instead of a popup.
            if (suyonggaInfo.HistoryBySuyonggaMaintenance is not null)
            {
                var maintenanceKey = suyonggaInfo.HistoryBySuyonggaMaintenance.MaintenanceKey;
                // The five AS-related management types open the AS request detail with a one-row
                // list and the maintenance key; every other type opens the maintenance board
                // detail with the key and type.
                var mngType = suyonggaInfo.HistoryBySuyonggaMaintenance.MngType;

                // "중계기 AS 이력" 팝업
                if (mngType == MngType.AS요청 || mngType == MngType.AS승인 || mngType == MngType.AS거절 || mngType == MngType.AS처리 || mngType == MngType.AS이력)
                {
                    var currentParameter = new List<SuyonggaTotalInfoDtoViewModel>() { suyonggaInfo };

                    var queryParam = new AfterServiceItemDetailViewQueryParameterDtoViewModel()
                    {
                        TargetSuyonggaInfoList = currentParameter,
                        TargetSuyonggaInfo = suyonggaInfo,
                        MaintenanceKey = maintenanceKey
                    };
                    await Overlay.RequestMenu(MenuType.AS요청게시판_상세, loadParam: queryParam);
                    return;
                }

                var queryParam1 = new DetailViewMaintenanceBoardItemQueryParameterDtoViewModel
                {
                    SuyonggaTotalInfo = suyonggaInfo,
                    MaintenanceKey = maintenanceKey,
                    MngType = mngType,
                };

                await Overlay.RequestMenu(MenuType.유지관리게시판_상세보기, loadParam: queryParam1);
                return;
            }
            MainVM.ToastAsync("이력정보가 없습니다! HistoryBySuyonggaMaintenance is NULL!");
            return;
        }
        catch (Exception e)
        {
            LogUtil.AddLog($"{e.GetType()}\r\n{e.Message}\r\n{e.StackTrace}", LogType.ERROR);
        }
    }
    #endregion

    public override void InitiaizeVM([CallerMemberName] string caller = "")
    {
        base.InitiaizeVM(caller);
    }

    /// <summary>
    /// Entry point when the screen opens with a parameter. It clears the dirty state first, then
    /// requires an ASCompanyManagementQueryParameterDtoViewModel; any other argument leaves a
    /// type-mismatch message in LogStr, which is logged and alerted.
    /// </summary>
    public override async Task LoadAsync(object? loadParam = null, [CallerMemberName] string caller = "")
    {
        try
        {
            await base.LoadAsync(loadParam, caller);

            IsBusy = true;

            // DirtyCheck 메시지 초기화
            IsDirtyMessageList = Enumerable.Empty<string>();
            // Starting clean disables the apply-bookmark command until BookMarkStatusChanged finds
            // pending changes again.
            IsDirty = false;

            // 페이지 쿼리 파라미터 인스턴스 생성
            if (loadParam is ASCompanyManagementQueryParameterDtoViewModel queryParam)
            {
                // The incoming parameter replaces the constructor's instance, so the query and
                // export commands and the filter height are set on it again.
                this.QueryParameterVM = queryParam;
                QueryParameterVM.QueryCommand = QueryCommand;
                QueryParameterVM.ExcelExportCommand = ExcelExportCommand;
                QueryParameterVM.QueryFilterVM.MoreFilterHeight = 510;

                // SelectedItem
                SelectedProjectCompanyInfo = queryParam.ASCompanyProjectCompanyInfo;
                // QueryAsync reports its own errors and empties LogStr in its finally, so the
                // check below only sees the type-mismatch text from the else branch.
                await QueryAsync(QueryParameterVM);
            }
            else
            {
                LogStr = $"loadParam type mismatch: {loadParam}";
            }

            if (!string.IsNullOrWhiteSpace(LogStr))
            {
                LogUtil.AddLog(LogStr, LogType.ERROR);
                DialogManager.Alert(Overlay, LogStr);
            }
        }
        catch (Exception e)
        {
            LogUtil.AddLog($"{e.GetType()}\r\n{e.Message}\r\n{e.StackTrace}", LogType.ERROR);
            IsBusy = false;
        }
        finally
        {
            // LogStr ends as null rather than empty; the IsNullOrWhiteSpace checks in this class
            // treat both the same.
            LogStr = "";
            IsBusy = false;
            LogStr = null;
        }
    }

    public override async Task ReLoadAsync(object? loadParam = null, [CallerMemberName] string caller = "")
    {
        // The loadParam argument is ignored; the base reload receives the LoadParam property.
        await base.ReLoadAsync(LoadParam, caller);
    }

    protected override void OnCloseRequested()
    {
        base.OnCloseRequested();
    }

    #region InitMessaging
    public override void InitMessaging([CallerMemberName] string caller = "")
    {
        base.InitMessaging(caller);

        // Set here rather than in the constructor; the bookmark delete's SendMessage and the
        // unregistration in Dispose both use this instance.
        MessagingService = MessagingManager.Instance;

        MessagingService.RegisterMessage<DataReloadRequestMessageWithTarget<MenuType>>(this, async (recipient, message) =>
        {
            LogUtil.AddLog($"recipient={recipient} / sender={message.Sender} / message={message} / ClassInstanceID={ClassInstanceID}");


            // Reloads only when this screen's menu type is among the targets; the bookmark delete
            // in this class sends such a message.
            if (message is not null && message.TargetList.Contains(MenuType.AS업체_유지관리이력_단말기))
            {
                await this.ReLoadAsync();
            }
        });

        // Only logs; this message changes no state here.
        MessagingService.RegisterMessage<MultiItemsSelectedMessage<SuyonggaTotalInfoDtoViewModel, MenuType>>(this, async (recipient, message) =>
        {
            LogUtil.AddLog(@$"recipient={recipient} / sender={message.Sender} / message={message} / ClassInstanceID={ClassInstanceID}");
        });
    }
    #endregion

    #region Dispose

    public override void Destroyed()
    {
        // Dispose runs first, then the base teardown.
        Dispose();

        base.Destroyed();
    }

    protected override void Dispose(bool disposing)
    {
        // The removals run only while disposedValue is false and mirror the constructor's
        // AddHandler calls one for one.
        if (!disposedValue)
        {
            if (disposing)
            {
                WeakEventManager<ItemsControlViewModel<ASCompanyManagementQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>, RunResultEventArgs>.RemoveHandler(SuyonggaTotalInfoListVM, nameof(SuyonggaTotalInfoListVM.RunCompleted), RunCompleted);
                WeakEventManager<ItemsControlViewModel<ASCompanyManagementQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>, EventArgs>.RemoveHandler(SuyonggaTotalInfoListVM, nameof(SuyonggaTotalInfoListVM.ItemsLoaded), ItemsLoaded);

                WeakEventManager<ItemsControlViewModel<ASCompanyManagementQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>, NotifyCollectionChangedEventArgs>.RemoveHandler(SuyonggaTotalInfoListVM, nameof(SuyonggaTotalInfoListVM.ItemCollectionChanged), ItemCollectionChanged);

                WeakEventManager<ItemsControlViewModel<ASCompanyManagementQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>, ItemsControlViewModel<ASCompanyManagementQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>.ItemSelectionChangedEventArgs>.RemoveHandler(SuyonggaTotalInfoListVM, nameof(SuyonggaTotalInfoListVM.ItemSelectionChanged), ItemSelectionChanged);
                WeakEventManager<ItemsControlViewModel<ASCompanyManagementQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>, ItemsControlViewModel<ASCompanyManagementQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>.ItemSelectionChangedEventArgs>.RemoveHandler(SuyonggaTotalInfoListVM, nameof(SuyonggaTotalInfoListVM.ItemCheckedChanged), ItemCheckedChanged);

                WeakEventManager<ItemsControlViewModel<ASCompanyManagementQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>, ItemsControlViewModel<ASCompanyManagementQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>.CellSelectionChangedEventArgs>.RemoveHandler(SuyonggaTotalInfoListVM, nameof(SuyonggaTotalInfoListVM.SelectedCellCollectionChanged), SelectedCellCollectionChanged);
                WeakEventManager<ItemsControlViewModel<ASCompanyManagementQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>, ItemsControlViewModel<ASCompanyManagementQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>.CellDoubleClickEventArgs>.RemoveHandler(SuyonggaTotalInfoListVM, nameof(SuyonggaTotalInfoListVM.CellDoubleClick), CellDoubleClick);

                WeakEventManager<ItemsControlViewModel<ASCompanyManagementQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>, BookMarkStatusChangedEventArgs>.RemoveHandler(SuyonggaTotalInfoListVM, nameof(SuyonggaTotalInfoListVM.BookMarkStatusChanged), BookMarkStatusChanged);

                // Unregisters both message types registered in InitMessaging.
                MessagingService.UnregisterAllMessages<DataReloadRequestMessageWithTarget<MenuType>>(this);
                MessagingService.UnregisterAllMessages<MultiItemsSelectedMessage<SuyonggaTotalInfoDtoViewModel, MenuType>>(this);
            }
        }
        base.Dispose(disposing);
    }
    #endregion

    #region QueryAsync
    /// <summary>
    /// <para/> *param type => ASCompanyManagementQueryParameterDtoViewModel: AS-업체별 조회
    /// </summary>
    public async Task QueryAsync(object loadParam)
    {
        try
        {
            // Any other argument type skips the query and only records a type-mismatch message;
            // the progress runner is labelled with Res.common_OnQuery.
            if (loadParam is ASCompanyManagementQueryParameterDtoViewModel)
            {
                await RunActionInProgressAsync(
                    async (progress) =>
                    {
                        LogUtil.AddLog($" (ThreadId: {System.Threading.Thread.CurrentThread.ManagedThreadId} / IsBackground: {System.Threading.Thread.CurrentThread.IsBackground})", LogType.DEBUG);
                        progress?.Report($"{Res.common_Begin ?? ""}");

                        // Each query restarts from page 1 with 100 rows per page, built from the
                        // current QueryParameterVM; AsAsync is false here, while the Excel pages
                        // set it true.
                        var pageQueryParam = new PaginationQueryItemViewModel<ASCompanyManagementQueryParameterDtoViewModel>(PageMoveType.InitPage, 0, 1, 100, QueryParameterVM);
                        pageQueryParam.AsAsync = false;

                        LastPageQueryParam = pageQueryParam;

                        // The grid's page command runs on a thread-pool thread and receives
                        // LastPageQueryParam, which was set to this request just above.
                        await Task.Run(() =>
                        {
                            SuyonggaTotalInfoListVM.PageQueryCommand.Execute(LastPageQueryParam);
                        });


                        progress?.Report($"{Res.common_End ?? ""}");
                    },
                    Res.common_OnQuery
                    );
            }
            else
            {
                var logString = $"loadParam type mismatch: {loadParam}";
                // A mismatch is appended to any existing LogStr text after a dashed separator
                // line, so earlier messages are kept.
                LogStr = string.IsNullOrWhiteSpace(LogStr) ? logString : $"{LogStr}\r\n---------------\r\n{logString}";
            }

            if (!string.IsNullOrWhiteSpace(LogStr))
            {
                IsBusy = false;
                LogUtil.AddLog(LogStr, LogType.ERROR);
                DialogManager.Alert(Overlay, LogStr);
            }
        }
        catch (Exception e)
        {
            LogUtil.AddLog($"{e.GetType()}\r\n{e.Message}\r\n{e.StackTrace}", LogType.ERROR);
            IsBusy = false;
        }
        finally
        {
            LogStr = "";
            IsBusy = false;
        }
    }
    #endregion


    #region ColumnFilter
    /// <summary>
    /// Builds the column checklist for one target from MainVM.AppConfig's per-target list. It wires
    /// the search filter and the checked handler, then copies each column's saved IsSelected onto
    /// the loaded rows. Any exception is logged and an empty model is returned instead.
    /// </summary>
    public ItemsControlViewModel<object, DataColumnItem> CreateDataGridColumnFilterListViewModel(DataGridColumnFilterTarget filterTarget)
    {
        try
        {
            ItemsControlViewModel<object, DataColumnItem> listVM = new(null);
            listVM = new ItemsControlViewModel<object, DataColumnItem>(this)
            {
                GetItemDisplayNameDelegate = item => item.ColumnName,
                GetItemCategoryDelegate = item => item.ColumnGroup
            };
            // Same blank-keyword and lower-cased contains rule as the Suyongga grid, applied to
            // ColumnName.
            listVM.Filter = obj =>
            {
                if (obj is DataColumnItem item)
                {
                    var text = listVM.SearchKeyword;
                    if (string.IsNullOrWhiteSpace(text))
                    {
                        return true;
                    }
                    else
                    {
                        text = text.ToLower();
                        return item.ColumnName.ToLower().Contains(text);
                    }
                }
                else
                {
                    return true;
                }
            };
            listVM.InitiaizeVM();

            listVM.ItemCheckedChanged += (_, _) =>
            {
                // Each check change rewrites IsSelected on the shared AppConfig column list for
                // this target: fixed columns always stay selected, and the rest are selected
                // exactly when their ColumnType is checked. Example: checked types A and B with C
                // fixed leave A, B and C selected and D unselected.
                this.CheckedDataGridColumnTypeList = listVM?.CheckedItems.Select(i => i.Payload).Select(i => i.ColumnType).ToList();

                // 그리드에서 체크된 열만 표시
                foreach (var item in MainVM.AppConfig.DataGridColumnFilteListDict[filterTarget])
                {
                    if (item.IsFixedSelected)
                    {
                        item.IsSelected = true;
                    }
                    else if (CheckedDataGridColumnTypeList.Contains(item.ColumnType))
                    {
                        item.IsSelected = true;
                    }
                    else
                    {
                        item.IsSelected = false;
                    }
                }

                // 선택갯수 및 상태 표시
                var selItemsCount = listVM.Items.Where(i => i.IsSelected).Count();
                var notSelItemsCount = listVM.Items.Where(i => !i.IsSelected).Count();
                LogUtil.AddLog($"ItemCheckedChanged / {listVM.CheckedItems.Count()} / selItemsCount ={selItemsCount} / notSelItemsCount={notSelItemsCount}");
                // The list's footer text becomes the checked columns' display names joined by
                // AggregatedPrint.
                listVM.PaginationInfo = listVM.CheckedItems.Select(i => i.DisplayName).AggregatedPrint(false);
            };

            var dataGridColumnFilterList = MainVM.AppConfig.DataGridColumnFilteListDict[filterTarget];
            if (!dataGridColumnFilterList.IsNullOrEmpty())
            {
                // LoadData wraps each config item as a row before the loop below matches rows back
                // to config entries.
                listVM.LoadData(dataGridColumnFilterList);

                // Each row and its payload take IsSelected from the config entry with the same
                // ColumnType; if several entries share a type, the last match wins.
                foreach (var item in listVM.Items)
                {
                    foreach (var dataGridColumnFilter in dataGridColumnFilterList)
                    {
                        if (dataGridColumnFilter.ColumnType == item.Payload.ColumnType)
                        {
                            item.Payload.IsSelected = item.IsSelected = dataGridColumnFilter.IsSelected;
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
        catch (Exception e)
        {
            LogUtil.AddLog($"{e.GetType()}\r\n{e.Message}\r\n{e.StackTrace}", LogType.ERROR);
        }
        // Reached only after an exception: a model with a null parent and none of this method's
        // setup.
        return new(null);
    }

    #endregion

    #region Event Handler

    #region RunCompleted
    /// <summary>
    /// A failed grid run shows RunResult.Reason in an alert queued through BeginInvoke; a
    /// successful run only logs.
    /// </summary>
    private void RunCompleted(object sender, RunResultEventArgs e)
    {
        LogUtil.AddLog($"RunCompleted /  ThreadId={System.Threading.Thread.CurrentThread.ManagedThreadId} / IsBackground={System.Threading.Thread.CurrentThread.IsBackground}");

        RunResult result = e.RunResult;

        if (!result.IsSuccess)
        {
            string errLog = null;
            errLog ??= result.Reason;

            BeginInvoke(() =>
            {
                DialogManager.Alert(Overlay, errLog);
            });
        }
    }
    #endregion

    #region ItemsLoaded
    /// <summary>
    /// Runs after each page load of the grid model.
    /// </summary>
    private void ItemsLoaded(object sender, EventArgs e)
    {
        LogUtil.AddLog($"ItemsLoaded / {SuyonggaTotalInfoListVM.SelectionMode} /  ThreadId={System.Threading.Thread.CurrentThread.ManagedThreadId} / IsBackground={System.Threading.Thread.CurrentThread.IsBackground}");

        if (SuyonggaTotalInfoListVM is not null)
        {
            var itemsLoadedCount = SuyonggaTotalInfoListVM.Items.Count();

            // Keeps LastPageQueryParam in step with the page the grid reports; a null parameter
            // leaves the previous value.
            if (SuyonggaTotalInfoListVM.PageQueryDelegateParameter is not null)
            {
                LastPageQueryParam = SuyonggaTotalInfoListVM.PageQueryDelegateParameter;
            }

            // The footer shows how many rows are now in Items and whether AttachedData is present.
            SuyonggaTotalInfoListVM.PaginationInfo = $"신규 데이터 로드: {itemsLoadedCount}항목 / {(SuyonggaTotalInfoListVM.AttachedData is not null ? "AttachedData" : null)} ";
        }
    }
    #endregion

    #region ItemCollectionChanged
    /// <summary>
    /// Logging only; view.Count is the filtered view's count, which can be lower than Items while a
    /// search keyword is set.
    /// </summary>
    private void ItemCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
    {
        if (SuyonggaTotalInfoListVM.ItemCollectionView is ListCollectionView view)
        {
            LogUtil.AddLog($"ItemCollectionChanged / Total Count: {view.Count} / Action: {e.Action} / OldItems: {e.OldItems?.Count} / NewItems: {e.NewItems?.Count} / ThreadId={System.Threading.Thread.CurrentThread.ManagedThreadId} / IsBackground={System.Threading.Thread.CurrentThread.IsBackground}");
        }
    }
    #endregion

    #region ItemSelectionChanged
    private void ItemSelectionChanged(object sender, ItemsControlViewModel<ASCompanyManagementQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>.ItemSelectionChangedEventArgs e)
    {
        LogUtil.AddLog($"ItemSelectionChanged / {SuyonggaTotalInfoListVM.SelectionMode} / {e.Items.Count()} / ThreadId={System.Threading.Thread.CurrentThread.ManagedThreadId} / IsBackground={System.Threading.Thread.CurrentThread.IsBackground}");

        // Only the event's first item is used: it sets the footer to title and MeterManId and
        // becomes SelectedSuyongga, which also updates the main sub-panel.
        var selectedItem = e.Items.FirstOrDefault();
        if (selectedItem is not null)
        {
            SuyonggaTotalInfoListVM.PaginationInfo = $"{selectedItem.Payload.SuyonggaInfo.SuyonggaTitle}/{selectedItem.Payload.SuyonggaInfo.MeterManId}";
            SelectedSuyongga = selectedItem.Payload;
        }
    }
    #endregion

    #region ItemCheckedChanged
    private void ItemCheckedChanged(object sender, ItemsControlViewModel<ASCompanyManagementQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>.ItemSelectionChangedEventArgs e)
    {
        LogUtil.AddLog($"ItemCheckedChanged / {e.Items.Count()} / ManagedThreadId={System.Threading.Thread.CurrentThread.ManagedThreadId}  / IsBackground={System.Threading.Thread.CurrentThread.IsBackground}");

        // The footer lists every checked row's title, separated by commas.
        SuyonggaTotalInfoListVM.PaginationInfo = SuyonggaTotalInfoListVM.CheckedItems.Select(i => i.Payload.SuyonggaInfo.SuyonggaTitle).AggregatedPrint(false, ",");
    }
    #endregion

    #region SelectedCellCollectionChanged
    private void SelectedCellCollectionChanged(object sender, ItemsControlViewModel<ASCompanyManagementQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>.CellSelectionChangedEventArgs e)
    {
        LogUtil.AddLog($"SelectedCellCollectionChanged / {SuyonggaTotalInfoListVM.SelectionMode} / {SuyonggaTotalInfoListVM.SelectionUnit} / {e.Cells.Count()} / ThreadId={System.Threading.Thread.CurrentThread.ManagedThreadId} / IsBackground={System.Threading.Thread.CurrentThread.IsBackground}");

        // 선택된 셀 정보 확인
        var displayIndex = -1;
        var isFrozen = false;
        string? displayName = null;
        SelectableItemViewModel<SuyonggaTotalInfoDtoViewModel>? selectedRowItem = null;
        var firstCellInfoItem = SuyonggaTotalInfoListVM.CurrentCell;
        // The row comes from the grid's CurrentCell; the event's own Cells are only counted in the
        // log.
        if (firstCellInfoItem.IsValid)
        {
            var column = firstCellInfoItem.Column;
            selectedRowItem = firstCellInfoItem.Item as SelectableItemViewModel<SuyonggaTotalInfoDtoViewModel>;
            isFrozen = column.IsFrozen;
            displayIndex = column.DisplayIndex;
            displayName = column.Header?.ToString() ?? "TemplateCol";
            LogUtil.AddLog($"Selected DataGridCell:  displayIndex={displayIndex} / displanName={displayName} / isFrozen={isFrozen}");
        }

        // Only in cell selection mode does the current cell drive SelectedSuyongga; an invalid
        // current cell leaves selectedRowItem null, so SelectedSuyongga is set to null.
        if (SuyonggaTotalInfoListVM.SelectionUnit == DataGridSelectionUnit.Cell)
        {
            SelectedSuyongga = selectedRowItem?.Payload;
        }
    }
    #endregion

    #region CellDoubleClick
    /// <summary>
    /// Logging only: it reads the first cell's column and the row item but opens nothing.
    /// </summary>
    private async void CellDoubleClick(object sender, ItemsControlViewModel<ASCompanyManagementQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>.CellDoubleClickEventArgs e)
    {
        LogUtil.AddLog($"CellDoubleClick / {SuyonggaTotalInfoListVM.SelectionMode} / {SuyonggaTotalInfoListVM.SelectionUnit} / {e.Cells.Count()} / ThreadId={System.Threading.Thread.CurrentThread.ManagedThreadId} / IsBackground={System.Threading.Thread.CurrentThread.IsBackground}");

        var selectedRowItem = e.RowItem;
        var firstCellInfoItem = e.Cells.FirstOrDefault();
        var cellColumn = firstCellInfoItem.Column;
        var isFrozen = cellColumn.IsFrozen;
        var displayIndex = cellColumn.DisplayIndex;
        var displayName = cellColumn.Header ?? "TemplateCol";
        LogUtil.AddLog($"Selected Cell By DoubleClick:  displayIndex={displayIndex} / displanName={displayName} / isFrozen={isFrozen}");

        if (selectedRowItem is not null)
        {
            LogUtil.AddLog($"Selected RowItem By DoubleClick:  SuyName=" + selectedRowItem?.SuyonggaInfo.SuyName);
        }
    }
    #endregion

    #region BookMarkStatusChanged
    private void BookMarkStatusChanged(object? sender, BookMarkStatusChangedEventArgs e)
    {
        var item = this.SuyonggaTotalInfoListVM.SelectedItem?.Payload;
        var isExtractGroupingMode = e.AssignBookmarkGroup;

        LogUtil.AddLog($"BookMarkStatusChanged:  IsBookmarked={item?.SuyonggaInfo.IsBookmarked} / BookMarkStat={item?.SuyonggaInfo.BookMarkStat} / e.BookMarkStat={e.BookMarkStat} / e.AssignBookmarkGroup={isExtractGroupingMode} / ThreadId={System.Threading.Thread.CurrentThread.ManagedThreadId} / IsBackground={System.Threading.Thread.CurrentThread.IsBackground}");

        // Dirty when any raw row carries one of two pending combinations, NO with INTERIM_ADD or
        // YES with INTERIM_REMOVE. The comparisons are exact, so a value with any further flag set
        // does not count.
        IsDirty = this.SuyonggaTotalInfoListVM.RawItems.Any(i => i.SuyonggaInfo.BookMarkStat == (BookMarkStatus.NO | BookMarkStatus.INTERIM_ADD) || i.SuyonggaInfo.BookMarkStat == (BookMarkStatus.YES | BookMarkStatus.INTERIM_REMOVE));

        if (IsDirty)
        {
            var dirtyItemsCount = SuyonggaTotalInfoListVM.RawItems.Count(i => i.SuyonggaInfo.BookMarkStat == (BookMarkStatus.NO | BookMarkStatus.INTERIM_ADD) || i.SuyonggaInfo.BookMarkStat == (BookMarkStatus.YES | BookMarkStatus.INTERIM_REMOVE));

            // Assigned before the remove list because the remove setter reads
            // ShowBookMarkGroupPopup, which this assignment sets.
            SuyonggaInfoListToBookmarkAdd = this.SuyonggaTotalInfoListVM.RawItems.Where(i => i.SuyonggaInfo.BookMarkStat == (BookMarkStatus.NO | BookMarkStatus.INTERIM_ADD));
            int bookmarkAddCount = SuyonggaInfoListToBookmarkAdd.Count();

            SuyonggaInfoListToBookmarkRemove = this.SuyonggaTotalInfoListVM.RawItems.Where(i => i.SuyonggaInfo.BookMarkStat == (BookMarkStatus.YES | BookMarkStatus.INTERIM_REMOVE));
            int bookmarkRemoveCount = SuyonggaInfoListToBookmarkRemove.Count();

            List<string> list = [];
            string isDirtyMessage = "- " + Res.common_InterestGroup;

            // Example: 3 pending rows, 2 adds and 1 removal, give "- " plus the interest group
            // text, then "(All: 3 / Add: 2 / Delete: 1)" with Res.common_All, Res.common_Add and
            // Res.common_Delete as the labels; a zero count leaves its part out.
            var targetMessage = $"{Res.common_All}: {dirtyItemsCount}";
            string? targetMessageOnlyAdd = null;
            if (bookmarkAddCount > 0)
            {
                targetMessageOnlyAdd = $" / {Res.common_Add}: {bookmarkAddCount}";
            }
            string? targetMessageOnlyRemove = null;
            if (bookmarkRemoveCount > 0)
            {
                targetMessageOnlyRemove = $" / {Res.common_Delete}: {bookmarkRemoveCount}";
            }



            isDirtyMessage = $"{isDirtyMessage}({targetMessage}{targetMessageOnlyAdd}{targetMessageOnlyRemove})";
            list.Add(isDirtyMessage);
            this.IsDirtyMessageList = list;
        }
        else
        {
            // With nothing pending, the message list empties, but the two pending lists and their
            // flags keep their last values; OnApplyInterestSuyongga is only reached through the
            // IsDirty gate.
            this.IsDirtyMessageList = [];
        }

        // The field is null until the command property has been read once; after that, this
        // refresh makes bound controls re-query CanApplyInterestSuyongga.
        _applyInterestSuyonggaCommand?.NotifyCanExecuteChanged();
    }
    #endregion

    #endregion
}
