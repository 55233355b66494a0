/*
 * Drives a dialog screen that lists SuyonggaTotalInfoDtoViewModel rows for the
 * 관리필요단말기현황_재약정필요_단말관리 menu and sends the user's actions on those rows to other menus. Rows are
 * fetched page by page through MainVM.DataQueryReContractRmUnitManagement. The constructor builds
 * the query parameters, list, side panel and column selector, and subscribes to list events
 * through weak handlers that Dispose(bool) removes again. Selection events keep SelectedSuyongga
 * and the side panel in step, while bookmark events compute pending add and remove lists, set
 * IsDirty and enable the apply command. QueryAsync loads the first page, and the Excel command
 * writes either the loaded rows or every page re-queried from the server.
 */
using System.Collections.Specialized;

using ObvoTo;
using Res = FensaTia.Localization.Res;
namespace NorveVio;

public class ReContractRmUnitManagementViewModel : DialogViewModel
{
    #region Constructors and Destructor

    /// <summary>
    /// Construction order matters: DataGridColumnFilterListVM must be created before
    /// ColumnSelectorVM, which is handed that same instance. The list's LoadAsync is started
    /// without being awaited, so the constructor can return before it finishes.
    /// </summary>
    public ReContractRmUnitManagementViewModel(FensaTia.ViewModelBase? parentViewModel = null)
        : base(parentViewModel)
    {
        WhoAmI = $"재약정필요단말관리 VM";
        MainVM = ViewModelMain.Instance;
        UserInfo = MainVM.AppConfig.UserInfo;

        // Reading QueryCommand and ExcelExportCommand here creates and caches those RelayCommands.
        // As a result, the parameter view model and this class share the same instances, bound to
        // OnQuery and OnExcelExport.
        QueryParameterVM = new ReContractRmUnitManagementQueryParameterDtoViewModel(this)
        {
            QueryCommand = QueryCommand,
            ExcelExportCommand = ExcelExportCommand
        };
        // The filter is reset before its height is set; this height and the other sizes below are
        // layout values passed on unchanged.
        QueryParameterVM.QueryFilterVM.ResetFilter();
        QueryParameterVM.QueryFilterVM.MoreFilterHeight = 515;

        // The side panel starts hidden with its toggle shown and receives MainVM.CustomerSite.
        // ItemSelectionChanged later supplies the selected row to it.
        SubPanelVM = new SubPanelSuyonggaInfoViewModel(MainVM.CustomerSite, this)
        {
            SubPanelTabItemScrollableAreaHeight = 900,
            IsSubPanelOn = false,
            IsSubPanelToggleVisible = true,
        };

        // The list property has no initializer, so this block builds and wires the list whenever
        // it is still unset at this point.
        if (SuyonggaTotalInfoListVM is null)
        {
            // The list is parented to the constructor's parentViewModel argument rather than to
            // this instance. It fetches pages through PageQueryDelegate, the same MainVM query
            // that the full Excel export calls directly page by page.
            SuyonggaTotalInfoListVM = new ItemsControlViewModel<ReContractRmUnitManagementQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>(parentViewModel)
            {
                IsTitleVisible = false,
                PageQueryDelegate = MainVM.DataQueryReContractRmUnitManagement,
            };

            // A row passes when it has no SuyonggaInfo or the keyword is blank; otherwise both
            // sides are lowered and SuyonggaTitle must contain the keyword. Example: keyword "Ab"
            // becomes "ab" and matches a title "xxABy" lowered to "xxaby".
            SuyonggaTotalInfoListVM.Filter = delegate (SuyonggaTotalInfoDtoViewModel obj)
            {
                if (obj is { } item)
                {
                    if (item.SuyonggaInfo is null) return true;

                    var sKeyword = SuyonggaTotalInfoListVM.SearchKeyword;
                    if (string.IsNullOrWhiteSpace(sKeyword)) return true;

                    sKeyword = sKeyword.ToLower();

                    return
                    item.SuyonggaInfo.SuyonggaTitle.ToLower().Contains(sKeyword);
                }
                return true;
            };
            // InitiaizeVM must run before LoadAsync. The LoadAsync task is not awaited, so any
            // failure inside it is not observed here.
            SuyonggaTotalInfoListVM.InitiaizeVM();
            SuyonggaTotalInfoListVM.LoadAsync();

            // Memo requests raised by the list reach OnShowMemo, which accepts either one row or a
            // collection of rows.
            SuyonggaTotalInfoListVM.ShowMemoCommand = ShowMemoCommand;

            // WeakEventManager holds this view model only weakly, so the list alone does not keep
            // it alive. The seven subscriptions here have matching RemoveHandler calls in
            // Dispose(bool), and the two sets must be kept in step when events are added or
            // removed.
            System.Windows.WeakEventManager<ItemsControlViewModel<ReContractRmUnitManagementQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>, RunResultEventArgs>.AddHandler(SuyonggaTotalInfoListVM, "RunCompleted", RunCompleted);
            System.Windows.WeakEventManager<ItemsControlViewModel<ReContractRmUnitManagementQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>, EventArgs>.AddHandler(SuyonggaTotalInfoListVM, "ItemsLoaded", ItemsLoaded);
            System.Windows.WeakEventManager<ItemsControlViewModel<ReContractRmUnitManagementQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>, NotifyCollectionChangedEventArgs>.AddHandler(SuyonggaTotalInfoListVM, "ItemCollectionChanged", ItemCollectionChanged);
            System.Windows.WeakEventManager<ItemsControlViewModel<ReContractRmUnitManagementQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>, ItemsControlViewModel<ReContractRmUnitManagementQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>.ItemSelectionChangedEventArgs>.AddHandler(SuyonggaTotalInfoListVM, "ItemSelectionChanged", ItemSelectionChanged);
            System.Windows.WeakEventManager<ItemsControlViewModel<ReContractRmUnitManagementQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>, ItemsControlViewModel<ReContractRmUnitManagementQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>.ItemSelectionChangedEventArgs>.AddHandler(SuyonggaTotalInfoListVM, "ItemCheckedChanged", ItemCheckedChanged);
            System.Windows.WeakEventManager<ItemsControlViewModel<ReContractRmUnitManagementQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>, ItemsControlViewModel<ReContractRmUnitManagementQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>.CellSelectionChangedEventArgs>.AddHandler(SuyonggaTotalInfoListVM, "SelectedCellCollectionChanged", SelectedCellCollectionChanged);
            System.Windows.WeakEventManager<ItemsControlViewModel<ReContractRmUnitManagementQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>, ItemsControlViewModel<ReContractRmUnitManagementQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>.CellDoubleClickEventArgs>.AddHandler(SuyonggaTotalInfoListVM, "CellDoubleClick", CellDoubleClick);
            System.Windows.WeakEventManager<ItemsControlViewModel<ReContractRmUnitManagementQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>, BookMarkStatusChangedEventArgs>.AddHandler(SuyonggaTotalInfoListVM, "BookMarkStatusChanged", BookMarkStatusChanged);

            // Seeds the selection from the list's selected item, which is null when nothing is
            // selected yet.
            SelectedSuyongga = SuyonggaTotalInfoListVM.SelectedItem?.Payload;
        }

        // Built from the app-wide column configuration for this menu's filter target; if that
        // fails, the factory returns an empty list view model instead of throwing.
        DataGridColumnFilterListVM = CreateDataGridColumnFilterListViewModel(DataGridColumnFilterTarget.관리필요단말기현황_재약정필요_단말관리);

        // The selector shares the filter list instance, so the columns checked in it are the ones
        // OnExcelExport appends after the fixed columns of each row.
        ColumnSelectorVM = new ColumnSelectorViewModel(this)
        {
                DataGridColumnFilterListVM = DataGridColumnFilterListVM,
            ColumnSelectorHeight = 400,
        };

        // Creates the per-menu settings dictionary on MainVM only when none exists; an existing
        // dictionary is kept as it is.
        if (MainVM.SettingByMenuDict == null)
            MainVM.SettingByMenuDict = new Dictionary<MenuType, SettingByMenu>();
    }
    #endregion

    #region Properties

    /// <summary>
    /// Set once in the constructor from ViewModelMain.Instance. The page queries, several menu
    /// requests and the column configuration reads in this class go through it.
    /// </summary>
    public ViewModelMain MainVM { get; init; }

    /// <summary>
    /// Copied from MainVM.AppConfig at construction time.
    /// </summary>
    public UserItemInfo UserInfo { get; set; }

    public SettingByMenu MenuSetting { get; set; }

    ReContractRmUnitManagementQueryParameterDtoViewModel _queryParameterVM;
    /// <summary>
    /// Holds the query conditions. QueryAsync and the full Excel export both build their page
    /// requests from this instance, and ItemsLoaded writes the loaded toggle filter data back into
    /// it.
    /// </summary>
    public ReContractRmUnitManagementQueryParameterDtoViewModel QueryParameterVM
    {
        get => _queryParameterVM;
        set => SetProperty(ref _queryParameterVM, value);
    }

    SubPanelViewModel? _subPanelVM = default;
    /// <summary>
    /// Typed as the base SubPanelViewModel, while the constructor stores a
    /// SubPanelSuyonggaInfoViewModel. ItemSelectionChanged pushes SelectedSuyongga into it.
    /// </summary>
    public SubPanelViewModel? SubPanelVM 
    { 
        get => _subPanelVM; 
        set => SetProperty(ref _subPanelVM, value); 
    }

    ItemsControlViewModel<object, DataColumnItem> _dataGridColumnFilterListVM;
    public ItemsControlViewModel<object, DataColumnItem> DataGridColumnFilterListVM
    {
        get => _dataGridColumnFilterListVM;
        set => SetProperty(ref _dataGridColumnFilterListVM, value);
    }

    IEnumerable<DataColumnType> _checkedDataGridColumnTypeList;
    /// <summary>
    /// Recomputed by the column list's check handler as the ColumnType of every checked column. It
    /// stays null until the first check change.
    /// </summary>
    public IEnumerable<DataColumnType> CheckedDataGridColumnTypeList
    {
        get => _checkedDataGridColumnTypeList;
        set => SetProperty(ref _checkedDataGridColumnTypeList, value);
    }

    ColumnSelectorViewModel? _columnSelectorVM;
    public ColumnSelectorViewModel? ColumnSelectorVM
    {
        get => _columnSelectorVM;
        set => SetProperty(ref _columnSelectorVM, value);
    }

    bool _columnSelectorVisible;
    /// <summary>
    /// Flipped by OnSelectColumn to show or hide the column selector.
    /// </summary>
    public bool ColumnSelectorVisible
    {
        get => _columnSelectorVisible;
        set => SetProperty(ref _columnSelectorVisible, value);
    }

    bool _showBookMarkGroupPopup = false;
    /// <summary>
    /// Set by the SuyonggaInfoListToBookmarkAdd setter: true while rows are pending addition.
    /// OnApplyInterestSuyongga stops before the 관심그룹 request when it is false.
    /// </summary>
    public bool ShowBookMarkGroupPopup 
    {
        get => _showBookMarkGroupPopup;
        set => SetProperty(ref _showBookMarkGroupPopup, value);
    }

    bool _hasOnlyRemoveItems = false;
    /// <summary>
    /// True when rows are marked for removal and none for addition. It selects the direct delete
    /// path in OnApplyInterestSuyongga instead of opening the 관심그룹 menu.
    /// </summary>
    public bool HasOnlyRemoveItems
    {
        get => _hasOnlyRemoveItems;
        set => SetProperty(ref _hasOnlyRemoveItems, value);
    }

    IEnumerable<SuyonggaTotalInfoDtoViewModel>? _suyonggaInfoListToBookmarkAdd;
    /// <summary>
    /// BookMarkStatusChanged assigns a Where query here. Because the query is deferred, each
    /// enumeration re-reads the rows and their current BookMarkStat instead of using a snapshot.
    /// </summary>
    public IEnumerable<SuyonggaTotalInfoDtoViewModel>? SuyonggaInfoListToBookmarkAdd
    {
        get => _suyonggaInfoListToBookmarkAdd;
        set
        {
            // Only a changed value updates the popup flag: null or empty clears it, and any entry
            // sets it.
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

    IEnumerable<SuyonggaTotalInfoDtoViewModel>? _suyonggaInfoListToBookmarkRemove;
    /// <summary>
    /// Must be assigned after SuyonggaInfoListToBookmarkAdd, because this setter reads
    /// ShowBookMarkGroupPopup, which the add setter updates.
    /// </summary>
    public IEnumerable<SuyonggaTotalInfoDtoViewModel>? SuyonggaInfoListToBookmarkRemove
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
                    // Example: 0 rows to add and 2 to remove leave the popup flag false, so this
                    // becomes true. With 1 to add and 2 to remove it becomes false, and both lists
                    // go to the 관심그룹 menu.
                    HasOnlyRemoveItems = ShowBookMarkGroupPopup ? false : true;
                }
            }
        }
    }

    bool _isExcelExportEnabled = false;
    public bool IsExcelExportEnabled
    {
        get => _isExcelExportEnabled;
        set => SetProperty(ref _isExcelExportEnabled, value);
    }

    bool _isShowMemoEnabled = false;
    public bool IsShowMemoEnabled
    {
        get => _isShowMemoEnabled;
        set => SetProperty(ref _isShowMemoEnabled, value);
    }

    bool _isRegisterMemoEnabled = false;
    public bool IsRegisterMemoEnabled
    {
        get => _isRegisterMemoEnabled;
        set => SetProperty(ref _isRegisterMemoEnabled, value);
    }

    bool _isMeterHistoryByDayEnabled = false;
    public bool IsMeterHistoryByDayEnabled
    {
        get => _isMeterHistoryByDayEnabled;
        set => SetProperty(ref _isMeterHistoryByDayEnabled, value);
    }

    bool _isRegisterASEnabled = false;
    public bool IsRegisterASEnabled
    {
        get => _isRegisterASEnabled;
        set => SetProperty(ref _isRegisterASEnabled, value);
    }

    bool _isInstallDoneManagementEnabled = false;
    public bool IsInstallDoneManagementEnabled
    {
        get => _isInstallDoneManagementEnabled;
        set => SetProperty(ref _isInstallDoneManagementEnabled, value);
    }

    bool _isInstallChangeManagementEnabled = false;
    public bool IsInstallChangeManagementEnabled
    {
        get => _isInstallChangeManagementEnabled;
        set => SetProperty(ref _isInstallChangeManagementEnabled, value);
    }

    bool _isRemoteUnitDumpAsNotAvailableEnabled = false;
    public bool IsRemoteUnitDumpAsNotAvailableEnabled
    {
        get => _isRemoteUnitDumpAsNotAvailableEnabled;
        set => SetProperty(ref _isRemoteUnitDumpAsNotAvailableEnabled, value);
    }

    bool _isRemoteUnitDumpAsLostEnabled = false;
    public bool IsRemoteUnitDumpAsLostEnabled
    {
        get => _isRemoteUnitDumpAsLostEnabled;
        set => SetProperty(ref _isRemoteUnitDumpAsLostEnabled, value);
    }

    bool _isRemoteUnitInstallCancelRetrieveEnabled = false;
    public bool IsRemoteUnitInstallCancelRetrieveEnabled
    {
        get => _isRemoteUnitInstallCancelRetrieveEnabled;
        set => SetProperty(ref _isRemoteUnitInstallCancelRetrieveEnabled, value);
    }

    ItemsControlViewModel<ReContractRmUnitManagementQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel> _suyonggaTotalInfoListVM;
    /// <summary>
    /// The grid's list view model. The commands below read its Items, RawItems, CheckedRawItems and
    /// SelectedItem, and its PaginationInfo is reused as a status line by several handlers.
    /// </summary>
    public ItemsControlViewModel<ReContractRmUnitManagementQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel> SuyonggaTotalInfoListVM
    {
        get => _suyonggaTotalInfoListVM;
        set => SetProperty(ref _suyonggaTotalInfoListVM, value);
    }

    SuyonggaTotalInfoDtoViewModel? _selectedSuyongga = default;
    public SuyonggaTotalInfoDtoViewModel? SelectedSuyongga
    {
        get
        {
            // When Items holds exactly one entry, every read overwrites the stored selection with
            // the first element of RawItems. Commands that need a selection therefore act on that
            // row even if nothing was clicked.
            if (HasSingleSuyongga)
            {
                _selectedSuyongga = SuyonggaTotalInfoListVM.RawItems.First();
            }
            return _selectedSuyongga;
        }
        set => SetProperty(ref _selectedSuyongga, value);
    }

    bool _hasSingleSuyongga = false;
    public bool HasSingleSuyongga
    {
        get
        {
            // Recomputed from Items.Count on every read; the backing field only caches the last
            // answer. Example: 1 row gives true, while 0 or 2 rows give false.
            _hasSingleSuyongga = SuyonggaTotalInfoListVM.Items.Count == 1 ? true : false;
            return _hasSingleSuyongga;
        }
    }

    public bool HasNoSuyongga
    {
        get
        {
            // True when Items is empty, computed on each read like HasSingleSuyongga.
            return SuyonggaTotalInfoListVM.Items.Count <= 0 ? true : false;
        }
    }

    PaginationQueryItemViewModel<ReContractRmUnitManagementQueryParameterDtoViewModel> _lastPageQueryParam;
    /// <summary>
    /// The request last issued by QueryAsync: page 1 with 100 rows. The full Excel export builds
    /// its own 500-row requests and does not touch this property.
    /// </summary>
    public PaginationQueryItemViewModel<ReContractRmUnitManagementQueryParameterDtoViewModel> LastPageQueryParam
    {
        get => _lastPageQueryParam;
        set => SetProperty(ref _lastPageQueryParam, value);
    }

    private List<Dictionary<string, string>> _dics = new List<Dictionary<string, string>>();
    /// <summary>
    /// Export buffer with one dictionary per row, mapping column keys to cell text. OnExcelExport
    /// replaces it at the start of each export and fills it from background tasks.
    /// </summary>
    public List<Dictionary<string, string>> dics
    {
        get => _dics;
        set => SetProperty(ref _dics, value);
    }
    #region Commands

    /// <summary>
    /// Each command is created on first read and cached in its backing field; the second delegate
    /// supplies CanExecute.
    /// </summary>
    RelayCommand<object>? _selectColumnCommand;
    public ICommand SelectColumnCommand
    {
        get => _selectColumnCommand ?? (_selectColumnCommand = new RelayCommand<object>(OnSelectColumn, CanSelectColumn));
    }

    /// <summary>
    /// This is the only command whose CanExecute is refreshed, by LoadAsync and
    /// BookMarkStatusChanged. If the property was never read, the field is null and their ?. calls
    /// do nothing.
    /// </summary>
    RelayCommand<object>? _applyInterestSuyonggaCommand;
    public ICommand ApplyInterestSuyonggaCommand
    {
        get => _applyInterestSuyonggaCommand ?? (_applyInterestSuyonggaCommand = new RelayCommand<object>(OnApplyInterestSuyongga, CanApplyInterestSuyongga));
    }

    RelayCommand<object>? _showMemoCommand;
    public ICommand ShowMemoCommand
    {
        get => _showMemoCommand ?? (_showMemoCommand = new RelayCommand<object>(OnShowMemo, CanShowMemo));
    }

    RelayCommand<object>? _excelExportCommand;
    public ICommand ExcelExportCommand
    {
        get => _excelExportCommand ?? (_excelExportCommand = new RelayCommand<object>(OnExcelExport, CanExcelExport));
    }

    RelayCommand<object>? _queryCommand;
    public ICommand QueryCommand
    {
        get => _queryCommand ?? (_queryCommand = new RelayCommand<object>(OnQuery, CanQuery));
    }

    RelayCommand<object>? _registerMemoCommand;
    public ICommand RegisterMemoCommand
    {
        get => _registerMemoCommand ?? (_registerMemoCommand = new RelayCommand<object>(OnRegisterMemo, CanRegisterMemo));
    }

    RelayCommand<object>? _registerASCommand;
    public ICommand RegisterASCommand
    {
        get => _registerASCommand ?? (_registerASCommand = new RelayCommand<object>(OnRegisterAS, CanRegisterAS));
    }

    RelayCommand<object>? _installDoneManagementCommand;
    public ICommand InstallDoneManagementCommand
    {
        get => _installDoneManagementCommand ?? (_installDoneManagementCommand = new RelayCommand<object>(OnInstallDoneManagement, CanInstallDoneManagement));
    }

    RelayCommand<object>? _installChangeManagementCommand;
    public ICommand InstallChangeManagementCommand
    {
        get => _installChangeManagementCommand ?? (_installChangeManagementCommand = new RelayCommand<object>(OnInstallChangeManagement, CanInstallChangeManagement));
    }

    RelayCommand<object>? _remoteUnitDumpAsNotAvailableCommand;
    public ICommand RemoteUnitDumpAsNotAvailableCommand
    {
        get => _remoteUnitDumpAsNotAvailableCommand ?? (_remoteUnitDumpAsNotAvailableCommand = new RelayCommand<object>(OnRemoteUnitDumpAsNotAvailable, CanRemoteUnitDumpAsNotAvailable));
    }

    RelayCommand<object>? _remoteUnitDumpAsLostCommand;
    public ICommand RemoteUnitDumpAsLostCommand
    {
        get => _remoteUnitDumpAsLostCommand ?? (_remoteUnitDumpAsLostCommand = new RelayCommand<object>(OnRemoteUnitDumpAsLost, CanRemoteUnitDumpAsLost));
    }

    RelayCommand<object>? _remoteUnitInstallCancelRetrieveCommand;
    public ICommand RemoteUnitInstallCancelRetrieveCommand
    {
        get => _remoteUnitInstallCancelRetrieveCommand ?? (_remoteUnitInstallCancelRetrieveCommand = new RelayCommand<object>(OnRemoteUnitInstallCancelRetrieve, CanRemoteUnitInstallCancelRetrieve));
    }

    RelayCommand<object>? _meterHistoryByHourPerSuyonggaCommand;
    public ICommand MeterHistoryByHourPerSuyonggaCommand
    {
        get => _meterHistoryByHourPerSuyonggaCommand ?? (_meterHistoryByHourPerSuyonggaCommand = new RelayCommand<object>(OnMeterHistoryByHourPerSuyongga, CanMeterHistoryByHourPerSuyongga));
    }

    RelayCommand<object>? _remoteUnitInfoChangeHistoryCommand;
    public ICommand RemoteUnitInfoChangeHistoryCommand
    {
        get => _remoteUnitInfoChangeHistoryCommand ?? (_remoteUnitInfoChangeHistoryCommand = new RelayCommand<object>(OnRemoteUnitInfoChangeHistory, CanRemoteUnitInfoChangeHistory));
    }

    RelayCommand<object>? _commChargeReRegistCommand;
    public ICommand CommChargeReRegistCommand
    {
        get => _commChargeReRegistCommand ?? (_commChargeReRegistCommand = new RelayCommand<object>(OnCommChargeReRegist, CanCommChargeReRegist));
    }

    RelayCommand<object>? _commChargeManagementCommand;
    public ICommand CommChargeManagementCommand
    {
        get => _commChargeManagementCommand ?? (_commChargeManagementCommand = new RelayCommand<object>(OnCommChargeManagement, CanCommChargeManagement));
    }
    #endregion Commands

    #endregion

    #region Methods

    #region RelayCommands

    bool CanSelectColumn(object obj)
    {
        return true;
    }
    /// <summary>
    /// Flips ColumnSelectorVisible; the second log line records the value before the flip.
    /// </summary>
    void OnSelectColumn(object obj)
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
            LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);
        }
    }

    /// <summary>
    /// Enabled exactly when IsDirty is set. BookMarkStatusChanged sets it when any row has a
    /// pending bookmark add or remove, and LoadAsync clears it.
    /// </summary>
    bool CanApplyInterestSuyongga(object obj)
    {
        if (IsDirty)
        {
            return true;
        }
        else
        {
            return false;
        }
    }

    /// <summary>
    /// Declared async void, so callers cannot await it and exceptions end in the catch below, which
    /// only logs them. Pending removals alone are saved here directly; otherwise the pending rows
    /// are handed to the 관심그룹 menu.
    /// </summary>
    async void OnApplyInterestSuyongga(object obj)
    {
        try
        {
        if (!CanApplyInterestSuyongga(obj))
            return;

            LogUtil.AddLog($"{Res.common_ApplyFavoriteSuyongga}: obj={obj}");

            string? errorLog = null;

            // Delete-only path: the rows marked for removal are saved with SetType.UPDATE inside a
            // progress overlay, without opening any other menu.
            if (HasOnlyRemoveItems)
            {
                LogUtil.AddLog($"BookMark Remove Process...: Target Items = {SuyonggaInfoListToBookmarkRemove.Count()}", LogType.INFO);

                await RunActionInProgressAsync(async progress =>
                {
                    progress?.Report($"{Res.common_Delete}: {Res.common_Begin}");

                    // The removal list is a deferred query, so the rows sent are those marked for
                    // removal when the call enumerates it.
                    var result = await MainVM.FundamentalDataSaveInterestGroupItem(SuyonggaInfoListToBookmarkRemove
                        , SetType.UPDATE
                        , true
                        , true
                        , false);
                    var runResult = result.QueryResult;
                    if (runResult.IsSuccess)
                    {
                        var list = result.ResultData.SuccessList;
                        var failList = result.ResultData.FailList;

                        LogUtil.AddLog($"successList={list.Count()} / failList={failList.Count()}");
                        // A partial failure is reported in an alert but still leads to the reload
                        // below. Example: 5 rows with 1 failure alert with 4 successes and 1
                        // failure.
                        if (failList.Any())
                        {
                            BeginInvoke(() => DialogManager.Alert(Overlay, $"일부 수용가 처리 실패\r\n- 성공: {list.Count()} / 실패: {failList.Count()}"));
                        }

                        // The message names this menu and 관심그룹. This view model's own
                        // InitMessaging handler receives it and calls ReLoadAsync, so the grid
                        // shows the saved bookmark state.
                        this.MessagingService.SendMessage(new DataReloadRequestMessageWithTarget<MenuType>(new List<MenuType>()
                        {
                            MenuType.관리필요단말기현황_재약정필요_단말관리
                            , MenuType.관심그룹
                        }));
                    }
                    else
                    {
                        // Builds a three-line alert from the result's error log, the result code
                        // with its display error code, and the reason.
                        errorLog = $"{result.ErrorLog}\r\n" +
                            $"- {runResult.ResultCode}({Res.common_ErrorCode}: {runResult.ResultErrorCodeDisplay})\r\n" +
                            $"- {runResult.Reason}";
                        LogUtil.AddLog(errorLog, LogType.ERROR);
                        this.BeginInvoke(() =>
                        {
                            DialogManager.Alert(Overlay
                                    , errorLog
                                    );
                        });
                    }
                    progress?.Report($"{Res.common_Delete}: {Res.common_End}");

                }, Res.common_BookmarkSuyongga);

                // Returns so the delete-only path never falls through to the 관심그룹 menu request.
                return;
            }

            // Reached only when rows are not limited to removals; with no pending additions the
            // method stops here.
            if (ShowBookMarkGroupPopup == false) return;

            // Union merges both lists and drops duplicates. An empty result throws, and the catch
            // below only logs it. Example: 2 additions and 1 removal give 3 target rows.
            var bookmarkTargetItems = SuyonggaInfoListToBookmarkAdd.Union(SuyonggaInfoListToBookmarkRemove);
            if (bookmarkTargetItems.Count() <= 0)
                throw new TargetParameterCountException("bookmarkTargetItems count is 0");

            LogUtil.AddLog($"BookMark Add/Remove Process...: Target Items = {bookmarkTargetItems.Count()}", LogType.INFO);
            // On this path nothing is saved by this method; the combined rows go to the 관심그룹 menu
            // as loadParam.
            MainVM.RequestMenu(MenuType.관심그룹, null, false, null, MenuType.관리필요단말기현황_재약정필요_단말관리
                , loadParam: bookmarkTargetItems, caller: nameof(OnApplyInterestSuyongga));
        }
        catch (Exception ex) 
        {
            LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);
        }

    }

    /// <summary>
    /// Accepts a non-empty collection of rows or a single row. Anything else, including null or an
    /// empty collection, disables the command.
    /// </summary>
    bool CanShowMemo(object obj)
    {
        if (obj is IEnumerable<SuyonggaTotalInfoDtoViewModel> targetList && !targetList.IsNullOrEmpty())
        {
            return true;
        }
        else if (obj is SuyonggaTotalInfoDtoViewModel)
        {
            return true;
        }

        return false;
    }

    async void OnShowMemo(object obj)
    {
        try
        {
            if (!CanShowMemo(obj))
                return;

            LogUtil.AddLog($"{Res.common_MemoShow}: obj={obj}");

            // For a collection, the row shown comes from CheckedRawItems, not from the collection
            // passed in, and exactly one checked row is required: none or several produce a toast.
            if (obj is IEnumerable<SuyonggaTotalInfoDtoViewModel> targetList && !targetList.IsNullOrEmpty())
            {
                if (SuyonggaTotalInfoListVM.CheckedRawItems.IsNullOrEmpty())
                {
                    // Toasts go through ParentViewModel. When the parent is not an IOverlay, the
                    // method returns without any message.
                    if (ParentViewModel is not IOverlay overlay)
                        return;

                    overlay.ToastAsync(Res.common_NoSelectedItems);
                    return;
                }
                if (SuyonggaTotalInfoListVM.CheckedRawItems.Count() > 1)
                {
                    if (ParentViewModel is not IOverlay overlay)
                        return;

                    overlay.ToastAsync(Res.common_SelectSingleItemOnly);
                    return;
                }
                var item = SuyonggaTotalInfoListVM.CheckedRawItems.FirstOrDefault();

                // A row without SuyonggaInfo counts as having no memo. A valid memo opens the memo
                // detail menu with the row as loadParam; otherwise a toast is shown.
                if (item.SuyonggaInfo?.SuyonggaMemo.IsValidSuyonggaMemo ?? false)
                {
                    await Overlay.RequestMenu(MenuType.수용가메모게시판_상세보기, loadParam: item
                        , caller: nameof(OnShowMemo));
                    return;
                }
                else
                {
                    if (ParentViewModel is not IOverlay overlay)
                        return;

                    overlay.ToastAsync("등록된 메모가 없습니다!");
                    return;
                }

            }
            else if (obj is SuyonggaTotalInfoDtoViewModel item)
            {
                // A single row skips the checked-row count checks and is tested directly for a
                // valid memo.
                if (item.SuyonggaInfo?.SuyonggaMemo.IsValidSuyonggaMemo ?? false)
                {
                    await Overlay.RequestMenu(MenuType.수용가메모게시판_상세보기, loadParam: item
                        , caller: nameof(OnShowMemo));
                    return;
                }
                else
                {
                    if (ParentViewModel is not IOverlay overlay)
                        return;

                    overlay.ToastAsync("등록된 메모가 없습니다!");
                    return;
                }

            }

            if (ParentViewModel is not IOverlay overlay2)
                return;

            overlay2.ToastAsync(Res.common_NoSelectedItems);
        }
        catch (Exception ex) 
        {
            LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);

        }

    }

    bool CanExcelExport(object obj)
    {
        return true;
    }

    /// <summary>
    /// Asks whether to export the loaded rows or every page of the query. OK writes the rows
    /// already in Items, APPLY re-queries all pages from the server, and any other answer writes
    /// nothing.
    /// </summary>
    async void OnExcelExport(object obj)
    {
        try
        {

        if (!CanExcelExport(obj))
            return;

        // The loaded row count is checked before the question, so an empty grid blocks the full
        // export as well.
        if (SuyonggaTotalInfoListVM.Items.Count == 0)
        {
            (ParentViewModel as IOverlay)!.ToastAsync("조회된 이력정보가 없습니다.");
            return;
        }

        LogUtil.AddLog($"{Res.common_Excel} 내보내기: obj={obj}");

        // A fresh buffer keeps rows from an earlier export out of this file.
        dics = new List<Dictionary<string, string>>();

        IsBusy = true;
        var selection = DialogManager.ConfirmAlt(Overlay
                    , NorveVio.Localization.Res.app_ExcelExportTypeQuestion
                    , isDefault: false, altButtonTextList: new List<string>()
        {
                                   "현재",
                                    "전체",
                    "취소",

        });

        if (selection == DialogReturnType.OK)
        {

            // An empty path ends the export before any rows are gathered or written.
            var filepath = UtilExcel.OpenExcelSaveDialog("관리필요단말기현황_재약정필요단말관리_현재");
            if (string.IsNullOrEmpty(filepath)) return;

            await (ParentViewModel as IOverlay)!.RunActionInProgressAsync(async progress =>
            {
                LogUtil.AddLog($"RunActionInProgressAsync:  (ThreadId: {Thread.CurrentThread.ManagedThreadId} / IsBackground: {Thread.CurrentThread.IsBackground})", LogType.INFO);

                progress?.Report($"{Res.common_Excel}: {Res.common_Begin}");

                // Rows are converted on a thread-pool thread. Each row first gets this menu's
                // fixed columns, then one pair per checked column in the selector, taken as the
                // first pair CheckColumnByDic returns for that column and row.
                await Task.Run(() =>
                {
                    foreach (var row in SuyonggaTotalInfoListVM.Items.Select(c => c.Payload))
                    {
                        var dic = new Dictionary<string, string>();
                        ExcelConvertManager.FixColumnAdd(MenuType.관리필요단말기현황_재약정필요_단말관리
                            , dic, row);

                        if(ColumnSelectorVM is not null)
                        {
                            dic.AddRange(ColumnSelectorVM.DataGridColumnFilterListVM.CheckedItems
                                .Select(i => ExcelConvertManager.CheckColumnByDic(i.Payload, row).FirstOrDefault()));
                        }

                        dics.Add(dic);
                    }

                });

                // The filled buffer is turned into a DataTable and written to the chosen path.
                var dt = UtilExcel.ConvertToDataTable(dics);

                UtilExcel.PagingExcelExport(filepath, "관리필요단말기현황_재약정필요단말관리", null, dt);

                progress?.Report($"{Res.common_Excel}: {Res.common_End}");

            });

        }
        else if (selection == DialogReturnType.APPLY)
        {
            var filepath = UtilExcel.OpenExcelSaveDialog("관리필요단말기현황_재약정필요단말관리_전체");
            if (string.IsNullOrEmpty(filepath)) return;

            await (ParentViewModel as IOverlay)!.RunActionInProgressAsync(async progress =>
            {
                LogUtil.AddLog($"RunActionInProgressAsync:  (ThreadId: {Thread.CurrentThread.ManagedThreadId} / IsBackground: {Thread.CurrentThread.IsBackground})", LogType.INFO);

                progress?.Report($"{Res.common_Begin ?? ""}");

                // Example: TotalItemsCount 1234 gives ceil(1234 / 500.0) = 3 pages, numbered 1 to
                // 3. A count of 0 gives an empty range, so no page query runs.
                int totalpage = (int)Math.Ceiling(SuyonggaTotalInfoListVM.TotalItemsCount / 500.0);
                var pnums = Enumerable.Range(1, totalpage);
                foreach (var pnum in pnums)
                {
                    // Each page is a DesignatedPage request for 500 rows built from
                    // QueryParameterVM, matching the page size used in the count above, with
                    // AsAsync set to true.
                    var q = new PaginationQueryItemViewModel<ReContractRmUnitManagementQueryParameterDtoViewModel>(
                                           PageMoveType.DesignatedPage
                                           , 0
                                           , pnum
                                           , 500
                                           , QueryParameterVM)
                    {
                        AsAsync = true
                    };

                    progress?.Report($"엑셀 출력자료 조회중 {pnum}/{totalpage}");
                    // Each page is fetched straight from MainVM rather than through the list's
                    // page command.
                    var result = await MainVM.DataQueryReContractRmUnitManagement(q);

                    // A failed page stops the export with an alert, and no file is written.
                    if(result.QueryResult.IsSuccess)
                    {
                        var data = result.ResultData.Items;
                        LogUtil.AddLog($"End Excel Export 서버조회종료 / 가공시작: {DateTime.Now.ToString("HH:mm:ss")})", LogType.ERROR);

                        // An empty page adds no rows, and the loop moves on to the next page.
                        if (data.IsNullOrEmpty() == false)
                        {
                            await Task.Run(() =>
                            {
                                foreach (var row in data)
                                {
                                    var dic = new Dictionary<string, string>();
                                    ExcelConvertManager.FixColumnAdd(MenuType.관리필요단말기현황_재약정필요_단말관리
                                        , dic, row);

                                    if (ColumnSelectorVM is not null)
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
                        var errLog = $"{result.ErrorLog}\r\n- {result.QueryResult.ResultCode}({Res.common_ErrorCode}: {result.QueryResult.ResultErrorCodeDisplay})\r\n- {result.QueryResult.Reason}";
                        LogUtil.AddLog(errLog, LogType.ERROR);
                        this.BeginInvoke(() => DialogManager.Alert(Overlay, $"엑셀 출력자료 조회 실패 {pnum}/{totalpage}\r\n{errLog}"));
                        return;
                    }
                    // Waits 100 ms between page requests.
                    await Task.Delay(100);
                }

                progress?.Report($"엑셀파일로 저장중...");
                await Task.Delay(10);

                // The buffer is converted and written once, after the last page; 10000 is passed
                // to the writer as given.
                await UtilExcel.AllRowExcelExport(await UtilExcel.ConvertToDataTableAsync(dics), filepath, "관리필요단말기현황_재약정필요단말관리", null, 10000);
            });
        }
        // Cleared after either export branch finishes.
        IsBusy = false;

        }
        catch (Exception ex)
        {
            LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR); 
        }
    }

    bool CanQuery(object obj)
    {
        return true;
    }

    /// <summary>
    /// Runs QueryAsync with the current QueryParameterVM. QueryAsync catches its own exceptions, so
    /// this catch mostly sees failures from the guard or the log call.
    /// </summary>
    async void OnQuery(object obj)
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
    /// Enabled only for a non-empty collection of rows; a single row or null disables it.
    /// </summary>
    bool CanRegisterMemo(object obj)
    {
        if (obj is IEnumerable<SuyonggaTotalInfoDtoViewModel> targetList && !targetList.IsNullOrEmpty())
        {
            return true;
        }
        return false;
    }

    async void OnRegisterMemo(object obj)
    {
        try
        {
            if (!CanRegisterMemo(obj))
                return;

            LogUtil.AddLog($"메모등록: obj={obj}");
            if (obj is IEnumerable<SuyonggaTotalInfoDtoViewModel> targetList)
            {
                // Opens the memo registration menu with the whole collection as loadParam.
                await Overlay.RequestMenu(MenuType.수용가메모게시판_등록, loadParam: targetList
                    , caller: nameof(OnRegisterMemo));
            }
            else
            {
                Overlay.ToastAsync(Res.common_NoSelectedItems);
            }

        }
        catch (Exception ex) 
        {
            LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);
        }
    }

    bool CanRegisterAS(object obj)
    {
        if (obj is IEnumerable<SuyonggaTotalInfoDtoViewModel> targetList && !targetList.IsNullOrEmpty())
        {
            return true;
        }
        return false;
    }

    /// <summary>
    /// Only logs the request; the guard already requires a non-empty row collection.
    /// </summary>
    async void OnRegisterAS(object obj)
    {
        try
        {

        if (!CanRegisterAS(obj))
                return;

            LogUtil.AddLog($"AS접수등록: obj={obj}");
            if (obj is not IEnumerable<SuyonggaTotalInfoDtoViewModel>)
            {
                Overlay.ToastAsync(Res.common_NoSelectedItems);
            }
        }
        catch (Exception ex)
        {
            LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);

        }
    }

    bool CanInstallDoneManagement(object obj)
    {
        return true;
    }

    /// <summary>
    /// Requires SelectedSuyongga, whose getter substitutes the only row when the list holds exactly
    /// one. Opens 단말기설치정보 with a new management view model and a parameter carrying that row and
    /// MngType.원격단말기_신규설치.
    /// </summary>
    async void OnInstallDoneManagement(object obj)
    {
        try
        {
            if (!CanInstallDoneManagement(obj))
                return;

            LogUtil.AddLog($"설치완료관리: obj={obj}");

            if (SelectedSuyongga == null)
            {
                Overlay.ToastAsync(Res.common_NoSelectedItems);
                return;
            }


            var vm = new RemoteUnitInstallInfomationManagementViewModel(this);
            var requestResult = await MainVM.RequestMenu(MenuType.단말기설치정보, vm
                , loadParam: new RemoteUnitInstallInfomationManagementQueryParameterDtoViewModel()
                {
                    SuyonggaTotalInfo = SelectedSuyongga,
                    MngType = MngType.원격단말기_신규설치,
                }
                , caller: nameof(OnInstallDoneManagement));

            LogUtil.AddLog($"RequestMenu Return: {requestResult}");
        }
        catch (Exception ex) 
        {
            LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);
        }
    }

    bool CanInstallChangeManagement(object obj)
    {
        return true;
    }

    async void OnInstallChangeManagement(object obj)
    {
        try
        {
            if (!CanInstallChangeManagement(obj))
                return;

            LogUtil.AddLog($"설치변경관리: obj={obj}");

            if (SelectedSuyongga == null)
            {
                Overlay.ToastAsync(Res.common_NoSelectedItems);
                return;
            }


            var vm = new InstallChangeReqestManagementViewModel(this);
            // ProjectId and ProjectCompanyMapId fall back to 0 when the row lacks project or
            // project-company info. The selected row is also passed as the base row.
            var requestResult = await MainVM.RequestMenu(MenuType.설치관리_설치변경요청관리_설치이전, vm
                , loadParam: new InstallChangeManagementQueryParameterDtoViewModel()
                {
                    ProjectId = SelectedSuyongga.ProjectInfo?.ProjectId ?? 0,
                    ProjectCompanyMapId = SelectedSuyongga.ProjectCompanyInfo?.ProjectCompanyMapId ?? 0,
                    SelectedBaseSuyongga = SelectedSuyongga
                }
                , caller: nameof(OnInstallChangeManagement));

            LogUtil.AddLog($"RequestMenu Return: {requestResult}");
        }
        catch (Exception ex) 
        {
            LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);
        }
    }

    bool CanRemoteUnitDumpAsNotAvailable(object obj)
    {
        if (obj is IEnumerable<SuyonggaTotalInfoDtoViewModel> targetList && !targetList.IsNullOrEmpty())
        {
            return true;
        }
        return false;
    }

    /// <summary>
    /// Opens a confirmation view model for the given rows and awaits the menu. Afterwards it only
    /// logs the size of ExportTargetSuyonggaList when IsOk is set, or SelectedRestult otherwise.
    /// </summary>
    async void OnRemoteUnitDumpAsNotAvailable(object obj)
    {
        try
        {

        if (!CanRemoteUnitDumpAsNotAvailable(obj))
                return;

            LogUtil.AddLog($"폐기처리(불용): obj={obj}");
            if (obj is IEnumerable<SuyonggaTotalInfoDtoViewModel> targetList)
            {
                var vm = new RemoteUnitDumpAsNotAvailableTargetConfirmViewModel(this);
                // The confirm button text is composed from two resource strings.
                vm.OkContents = $"{Res.common_CancelRegistered}({Res.common_Delete})";

                await Overlay.RequestMenu(MenuType.폐기처리_불용_대상재확인, vm, true
                , loadParam: targetList
                , caller: nameof(OnRemoteUnitDumpAsNotAvailable));


                if (vm is not null)
                {
                    if (vm.IsOk)
                    {
                        LogUtil.AddLog($"ExportTargetSuyonggaList={vm.ExportTargetSuyonggaList.Count()}");
                    }
                    else
                    {
                        LogUtil.AddLog($"SelectedRestult={vm.SelectedRestult}");
                    }
                    return;
                }
            }
            else
            {
                Overlay.ToastAsync(Res.common_NoSelectedItems);
            }

        }
        catch (Exception ex) 
        {
            LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);
        }
    }

    bool CanRemoteUnitDumpAsLost(object obj)
    {
        if (obj is IEnumerable<SuyonggaTotalInfoDtoViewModel> targetList && !targetList.IsNullOrEmpty())
        {
            return true;
        }
        return false;
    }

    /// <summary>
    /// Follows the same pattern as OnRemoteUnitDumpAsNotAvailable, using the lost-unit confirmation
    /// view model and menu, and only logs the outcome.
    /// </summary>
    async void OnRemoteUnitDumpAsLost(object obj)
    {
        try
        {

        if (!CanRemoteUnitDumpAsLost(obj))
            return;

            LogUtil.AddLog($"폐기처리(분실): obj={obj}");
            if (obj is IEnumerable<SuyonggaTotalInfoDtoViewModel> targetList)
            {
                var vm = new RemoteUnitDumpAsLostTargetConfirmViewModel(this);
                vm.OkContents = $"{Res.common_CancelRegistered}({Res.common_Delete})";

                await Overlay.RequestMenu(MenuType.폐기처리_분실_대상재확인, vm, true
                , loadParam: targetList
                , caller: nameof(OnRemoteUnitDumpAsLost));


                if (vm is not null)
                {
                    if (vm.IsOk)
                    {
                        LogUtil.AddLog($"ExportTargetSuyonggaList={vm.ExportTargetSuyonggaList.Count()}");
                    }
                    else
                    {
                        LogUtil.AddLog($"SelectedRestult={vm.SelectedRestult}");
                    }
                    return;
                }
            }
            else
            {
                Overlay.ToastAsync(Res.common_NoSelectedItems);
            }

        }
        catch (Exception ex) 
        {
            LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);
        }
    }

    bool CanRemoteUnitInstallCancelRetrieve(object obj)
    {
        if (obj is IEnumerable<SuyonggaTotalInfoDtoViewModel> targetList && !targetList.IsNullOrEmpty())
        {
            return true;
        }
        return false;
    }

    /// <summary>
    /// Follows the same confirm-then-log pattern for installation cancel, with confirm text built
    /// from the cancel-install and retrieve resources.
    /// </summary>
    async void OnRemoteUnitInstallCancelRetrieve(object obj)
    {
        try
        {

        if (!CanRemoteUnitInstallCancelRetrieve(obj))
            return;

            LogUtil.AddLog($"설치취소(회수): obj={obj}");
            if (obj is IEnumerable<SuyonggaTotalInfoDtoViewModel> targetList)
            {
                var vm = new RemoteUnitInstallCancelTargetConfirmViewModel(this);
                vm.OkContents = $"{Res.common_CancelInstall}({Res.common_Retrieve})";

                await Overlay.RequestMenu(MenuType.설치취소_회수_대상재확인, vm, true
                , loadParam: targetList
                , caller: nameof(OnRemoteUnitInstallCancelRetrieve));


                if (vm is not null)
                {
                    if (vm.IsOk)
                    {
                        LogUtil.AddLog($"ExportTargetSuyonggaList={vm.ExportTargetSuyonggaList.Count()}");
                    }
                    else
                    {
                        LogUtil.AddLog($"SelectedRestult={vm.SelectedRestult}");
                    }
                    return;
                }
            }
            else
            {
                Overlay.ToastAsync(Res.common_NoSelectedItems);
            }

        }
        catch (Exception ex) 
        {
            LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);
        }
    }

            bool CanMeterHistoryByHourPerSuyongga(object obj)
            {
                return true;
            }

            /// <summary>
            /// Requires a selected row and passes every RawItems row together with that selection
            /// to the 수용가별종합정보 menu.
            /// </summary>
            async void OnMeterHistoryByHourPerSuyongga(object obj)
            {
                try
                {
                    if (!CanMeterHistoryByHourPerSuyongga(obj))
                        return;

                    LogUtil.AddLog($" 시단위 수용가 검침이력: obj={obj}");

                    if (SelectedSuyongga is not null)
                    {                      
                        OverallBySuyonggaQueryParameterDtoViewModel qParams = new(null)
                        {
                            SuyonggaTotalInfoList = SuyonggaTotalInfoListVM.RawItems,
                            SelectedSuyonggaInfo = SelectedSuyongga,
                        };
                        // The start and end dates of the current query filter are copied into a
                        // new filter item whose bounds come from the constructor arguments.
                        var queryDate = QueryParameterVM.QueryFilterVM.CurrentQueryFilterItem;
                        qParams.QueryFilterVM.ExtraInfoDeliveryQueryFilterItem = new QueryFilterBaseDtoViewModel(
                                2020, 2035, 1, 12)
                            {
                            StartDate = queryDate.StartDate,
                            EndDate = queryDate.EndDate,
                        };

                        await Overlay.RequestMenu(MenuType.수용가별종합정보
                            , loadParam: qParams
                            , caller: nameof(OnMeterHistoryByHourPerSuyongga));
                    }
                    else
                    {
                        // Unlike the other handlers, this toast goes through MainVM rather than
                        // Overlay.
                        MainVM.ToastAsync(Res.common_NoSelectedItems);
                    }

                }
                catch (Exception ex) 
                {
                    LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);
                }

            }
            bool CanRemoteUnitInfoChangeHistory(object obj)
            {
                return true;
            }

            async void OnRemoteUnitInfoChangeHistory(object obj)
            {
                try
                {
                    if (!CanRemoteUnitInfoChangeHistory(obj))
                        return;

                    LogUtil.AddLog($" 단말기 변동이력: obj={obj}");

                    if (SelectedSuyongga is not null)
                    {
                        // A row without a remote unit, or with a blank RemoteUnitKey, gets a toast
                        // instead of opening the change history.
                        if(SelectedSuyongga.RemoteUnitInfo == null || string.IsNullOrWhiteSpace(SelectedSuyongga.RemoteUnitInfo.RemoteUnitKey))
                        {
                            Overlay.ToastAsync("설치된 단말기 정보가 없습니다");
                            return;
                        }
                        MaintenanceManagementChangeHistoryQueryParameterDtoViewModel qParams = new(null)
                        {
                            SuyonggaTotalInfo = SelectedSuyongga,
                        };

                        await Overlay.RequestMenu(MenuType.원격단말기_변동이력, loadParam: qParams
                            , caller: nameof(OnRemoteUnitInfoChangeHistory));
                    }
                    else
                    {
                        Overlay.ToastAsync(Res.common_NoSelectedItems);
                    }

                }
                catch (Exception ex) 
                {
                    LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);
                }
            }
            bool CanCommChargeReRegist(object obj)
            {
                if (obj is IEnumerable<SuyonggaTotalInfoDtoViewModel> targetList && !targetList.IsNullOrEmpty())
                {
                    return true;
                }
                return false;
            }

            /// <summary>
            /// Only logs the request for the given rows.
            /// </summary>
            async void OnCommChargeReRegist(object obj)
            {
                try
                {
                    if (!CanCommChargeReRegist(obj))
                        return;

                    LogUtil.AddLog($" 단가/약정 재등록: obj={obj}");
                    if (obj is not IEnumerable<SuyonggaTotalInfoDtoViewModel>)
                    {
                        Overlay.ToastAsync(Res.common_NoSelectedItems);
                    }

                }
                catch (Exception ex)
                {
                    LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);
                }
            }
            bool CanCommChargeManagement(object obj)
            {
                return true;
            }

            /// <summary>
            /// Opens the 통신비단가관리 menu with no load parameter; no row is required.
            /// </summary>
            async void OnCommChargeManagement(object obj)
            {
                try
                {
                    if (!CanCommChargeManagement(obj))
                        return;

                    LogUtil.AddLog($" 단가관리: obj={obj}");

                    await Overlay.RequestMenu(MenuType.통신비단가관리, loadParam: null
                            , caller: nameof(OnCommChargeManagement));


                }
                catch (Exception ex)
                {
                    LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);
                }
            }
    #endregion

        #region Overrides

        public override bool CanManualView(object obj)
    {
        return base.CanManualView(obj);
    }

    /// <summary>
    /// The base handler runs first, then the manual page opens with ManualLinkUrl. The RequestMenu
    /// task is not awaited.
    /// </summary>
    public override void OnManualView(object obj)
    {
        base.OnManualView(obj);

            Overlay.RequestMenu(MenuType.MANUAL_WEB, loadParam: ManualLinkUrl
                            , caller: nameof(OnManualView));

        }

    public override void InitiaizeVM([CallerMemberName] string caller = "")
    {
        base.InitiaizeVM(caller);
    }

    public override async Task LoadAsync(object? loadParam = null, [CallerMemberName] string caller = "")
    {
        await base.LoadAsync(loadParam, caller);

        // Clearing the dirty state first means bookmark marks from an earlier load no longer
        // enable the apply command.
        IsDirtyMessageList = Enumerable.Empty<string>();
        IsDirty = false;
        _applyInterestSuyonggaCommand?.NotifyCanExecuteChanged();

        // Both branches run the same query on QueryParameterVM; only a MenuType load parameter
        // adds the first-entry log line.
        if (loadParam is MenuType menuType)
        {
            LogUtil.AddLog($"메뉴 초기 진입");
            await QueryAsync(QueryParameterVM);
        }
        else // 다른 수용가 화면에서 전달된 데이터가 있는 경우
        {
            await QueryAsync(QueryParameterVM);
        }

        // Alerts with anything left in LogStr once the query returns.
        if (!string.IsNullOrWhiteSpace(LogStr))
        {
            LogUtil.AddLog(LogStr, LogType.ERROR);
            DialogManager.Alert(Overlay
                , LogStr);
        }
    }

    public override async Task ReLoadAsync(object? loadParam = null, [CallerMemberName] string caller = "")
    {
        // Forwards the LoadParam property rather than the loadParam argument, so the argument
        // given here is not used.
        await base.ReLoadAsync(LoadParam, caller);
        }

    /// <summary>
    /// Registers two message handlers on MessagingManager.Instance; Dispose(bool) unregisters both
    /// message types for this recipient.
    /// </summary>
    public override void InitMessaging([CallerMemberName] string caller = "")
    {
        base.InitMessaging(caller);

        MessagingService = MessagingManager.Instance;

        MessagingService.RegisterMessage<DataReloadRequestMessageWithTarget<MenuType>>(this
            , async (recipient, message) =>
            {
                LogUtil.AddLog($"recipient={recipient} / sender={message.Sender} / message={message} / ClassInstanceID={ClassInstanceID}");
                if (message is not null)
                {
                    // Reloads only when this menu is in the target list, for example after
                    // OnApplyInterestSuyongga saves removals.
                    if(message.TargetList.Contains(MenuType.관리필요단말기현황_재약정필요_단말관리))
                    {
                        await ReLoadAsync();
                    }
                }
            });

        // The multi-item selection message is only logged.
        MessagingService.RegisterMessage<MultiItemsSelectedMessage<SuyonggaTotalInfoDtoViewModel, MenuType>>(this
            , async (recipient, message) =>
            {
                LogUtil.AddLog($"recipient={recipient} / sender={message.Sender} / message={message} / ClassInstanceID={ClassInstanceID}");
            });
    }

    public override void Destroyed()
    {
        // Disposing before the base Destroyed removes the weak handlers and message registrations
        // first.
        Dispose();

        base.Destroyed();
    }

    protected override void Dispose(bool disposing)
    {
        // disposedValue prevents a second cleanup pass. The handler and message cleanup runs only
        // when disposing is true, and the base Dispose is called in every case.
        if (!disposedValue)
        {
            if (disposing)
            {
                System.Windows.WeakEventManager<ItemsControlViewModel<ReContractRmUnitManagementQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>, RunResultEventArgs>.RemoveHandler(SuyonggaTotalInfoListVM, "RunCompleted", RunCompleted);
                System.Windows.WeakEventManager<ItemsControlViewModel<ReContractRmUnitManagementQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>, EventArgs>.RemoveHandler(SuyonggaTotalInfoListVM, "ItemsLoaded", ItemsLoaded);
                System.Windows.WeakEventManager<ItemsControlViewModel<ReContractRmUnitManagementQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>, NotifyCollectionChangedEventArgs>.RemoveHandler(SuyonggaTotalInfoListVM, "ItemCollectionChanged", ItemCollectionChanged);
                System.Windows.WeakEventManager<ItemsControlViewModel<ReContractRmUnitManagementQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>, ItemsControlViewModel<ReContractRmUnitManagementQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>.ItemSelectionChangedEventArgs>.RemoveHandler(SuyonggaTotalInfoListVM, "ItemSelectionChanged", ItemSelectionChanged);
                System.Windows.WeakEventManager<ItemsControlViewModel<ReContractRmUnitManagementQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>, ItemsControlViewModel<ReContractRmUnitManagementQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>.ItemSelectionChangedEventArgs>.RemoveHandler(SuyonggaTotalInfoListVM, "ItemCheckedChanged", ItemCheckedChanged);
                System.Windows.WeakEventManager<ItemsControlViewModel<ReContractRmUnitManagementQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>, ItemsControlViewModel<ReContractRmUnitManagementQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>.CellSelectionChangedEventArgs>.RemoveHandler(SuyonggaTotalInfoListVM, "SelectedCellCollectionChanged", SelectedCellCollectionChanged);
                System.Windows.WeakEventManager<ItemsControlViewModel<ReContractRmUnitManagementQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>, ItemsControlViewModel<ReContractRmUnitManagementQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>.CellDoubleClickEventArgs>.RemoveHandler(SuyonggaTotalInfoListVM, "CellDoubleClick", CellDoubleClick);
                System.Windows.WeakEventManager<ItemsControlViewModel<ReContractRmUnitManagementQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>, BookMarkStatusChangedEventArgs>.RemoveHandler(SuyonggaTotalInfoListVM, "BookMarkStatusChanged", BookMarkStatusChanged);

                MessagingService.UnregisterAllMessages<DataReloadRequestMessageWithTarget<MenuType>>(this);
                MessagingService.UnregisterAllMessages<MultiItemsSelectedMessage<SuyonggaTotalInfoDtoViewModel, MenuType>>(this);
            }
        }

        base.Dispose(disposing);
    }

    protected override void OnCloseRequested()
    {
        base.OnCloseRequested();
    }

    #endregion

    /// <summary>
    /// Only a ReContractRmUnitManagementQueryParameterDtoViewModel argument runs a query, but the
    /// request is built from QueryParameterVM, so the argument only selects the branch. Any other
    /// argument appends a type-mismatch note to LogStr. Exceptions are logged, and LogStr and
    /// IsBusy are reset in finally.
    /// </summary>
    public async Task QueryAsync(object loadParam)
    {
        try
        {
            if (loadParam is ReContractRmUnitManagementQueryParameterDtoViewModel qParams)
        {
            // 로딩창
            await (ParentViewModel as IOverlay)!.RunActionInProgressAsync(async progress =>
            {
                    LogUtil.AddLog($" (ThreadId: {Thread.CurrentThread.ManagedThreadId} / IsBackground: {Thread.CurrentThread.IsBackground})", LogType.INFO);

                    progress?.Report(Res.common_Begin ?? "");

                    // Requests page 1 with 100 rows and PageMoveType.DesignatedPage, with AsAsync
                    // false, unlike the 500-row export requests.
                    LastPageQueryParam = new PaginationQueryItemViewModel<ReContractRmUnitManagementQueryParameterDtoViewModel>(
                                           PageMoveType.DesignatedPage
                                           , 0
                                           , 1
                                           , 100
                                           , QueryParameterVM)
                    {
                        AsAsync = false,
                    };

                    // The list's page command is executed on a thread-pool thread while the
                    // progress overlay is shown.
                    await Task.Run(() =>
                    {
                        SuyonggaTotalInfoListVM.PageQueryCommand.Execute(LastPageQueryParam);
                    });

                    progress?.Report(Res.common_End ?? "");
                }
                , message: Res.common_OnQuery);
        }
        else
        {
            var paramErr = $"loadParam type mismatch: {loadParam}";
            // Example: with LogStr "A" the result is "A", a line break, a row of dashes, a line
            // break, then the mismatch note. With LogStr blank it is just the note.
            LogStr = (string.IsNullOrWhiteSpace(LogStr)) ? paramErr : LogStr + "\r\n---------------\r\n" + paramErr;
        }

        // 로그 확인
            if (!string.IsNullOrWhiteSpace(LogStr))
        {
            // Alerts with the collected text; the finally block clears LogStr afterwards.
            IsBusy = false;

            LogUtil.AddLog(LogStr, LogType.ERROR);
            DialogManager.Alert(Overlay
                , LogStr);
        }
        }
        catch (Exception ex) 
        {
            LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);
        }
        finally
        {
            LogStr = "";
            IsBusy = false;
        }
    }

    /// <summary>
    /// Builds the column chooser from MainVM.AppConfig.DataGridColumnFilteListDict[filterTarget]. A
    /// missing key makes the dictionary indexer throw, and the catch then returns an empty list
    /// view model. The check handler attached here writes IsSelected back into those shared
    /// configuration entries.
    /// </summary>
    public ItemsControlViewModel<object, DataColumnItem> CreateDataGridColumnFilterListViewModel(DataGridColumnFilterTarget filterTarget)
    {
        try
        {
            var listVM = new ItemsControlViewModel<object, DataColumnItem>(null) ;

            listVM = new ItemsControlViewModel<object, DataColumnItem>(this)
            {
                GetItemDisplayNameDelegate = item => item.ColumnName,
                GetItemCategoryDelegate = item => item.ColumnGroup,
            };

            // Case-insensitive substring match on ColumnName; a blank keyword shows every column.
            listVM.Filter = delegate (DataColumnItem obj)
            {
                if (obj is { } item)
                {
                    var sKeyword = listVM.SearchKeyword;
                    if (string.IsNullOrWhiteSpace(sKeyword)) return true;

                    sKeyword = sKeyword.ToLower();

                    return
                    item.ColumnName.ToLower().Contains(sKeyword);
                }
                return true;
            };
            listVM.InitiaizeVM();

            // Example: with entries A (IsFixedSelected), B and C, and only C checked, A and C end
            // up selected and B does not. Fixed columns stay selected whatever is checked.
            listVM.ItemCheckedChanged += (sender, e) =>
            {
                CheckedDataGridColumnTypeList = listVM?.CheckedItems.Select(i => i.Payload).Select(i => i.ColumnType).ToList();
                foreach (var filteList in MainVM.AppConfig.DataGridColumnFilteListDict[filterTarget])
                {
                    if (filteList.IsFixedSelected || CheckedDataGridColumnTypeList.Contains(filteList.ColumnType))
                    {
                        filteList.IsSelected = true;
                    }
                    else
                    {
                        filteList.IsSelected = false;
                    }
                }
                var selItemsCount = listVM.Items.Where(i => i.IsSelected).Count();
                var notSelItemsCount = listVM.Items.Where(i => !i.IsSelected).Count();

                LogUtil.AddLog($"ItemCheckedChanged / {e.Items.Count()} / selItemsCount ={selItemsCount} / notSelItemsCount={notSelItemsCount}");

                // PaginationInfo shows the display names of the checked columns, joined by
                // AggregatedPrint.
                listVM.PaginationInfo = listVM.CheckedItems
                    .Select(i => i.DisplayName)
                    .AggregatedPrint();
            };

            // Initial check states come from the configuration. Each loaded item takes IsSelected
            // from the entry with the same ColumnType, set on both the item and its payload.
            var list = MainVM.AppConfig.DataGridColumnFilteListDict[filterTarget];
            if (!list.IsNullOrEmpty())
            {
                listVM.LoadData(list, false, true);
                foreach (var item in listVM.Items)
                {
                    foreach (var l in list)
                    {
                        if (l.ColumnType == item.Payload.ColumnType)
                        {
                            item.Payload.IsSelected = item.IsSelected = l.IsSelected;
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
            return new ItemsControlViewModel<object, DataColumnItem>();
        }
    }

    /// <summary>
    /// Alerts with the run's Reason only when the run failed. The alert is posted with BeginInvoke
    /// rather than shown from the event call itself.
    /// </summary>
    void RunCompleted(object? sender, RunResultEventArgs e)
    {
        var threadID = Thread.CurrentThread.ManagedThreadId;
        LogUtil.AddLog($"RunCompleted /  ThreadId={threadID} / IsBackground={Thread.CurrentThread.IsBackground}");
        var runResult = e.RunResult;
        if (!runResult.IsSuccess)
        {
            string? errorLog = null;
            errorLog = runResult.Reason;
            this.BeginInvoke(() =>
            {
                DialogManager.Alert(Overlay
                        , errorLog
                        );
            });
        }
    }

    /// <summary>
    /// AttachedData is cast directly, so it must be null or a
    /// ReContractRmUnitManagementDtoViewModel; any other type throws InvalidCastException. The cast
    /// result becomes QueryParameterVM.ToggleFilterVM, and PaginationInfo reports the loaded row
    /// count.
    /// </summary>
    void ItemsLoaded(object? sender, EventArgs e)
    {
        var threadID = Thread.CurrentThread.ManagedThreadId;
        LogUtil.AddLog($"ItemsLoaded / {SuyonggaTotalInfoListVM.SelectionMode} /  ThreadId={threadID} / IsBackground={Thread.CurrentThread.IsBackground}");

        if (SuyonggaTotalInfoListVM is not null)
        {
            int totalCount = SuyonggaTotalInfoListVM.Items.Count();
            QueryParameterVM.ToggleFilterVM = (ReContractRmUnitManagementDtoViewModel)SuyonggaTotalInfoListVM.AttachedData;
            SuyonggaTotalInfoListVM.PaginationInfo = $"신규 데이터 로드: {totalCount}항목 / {(SuyonggaTotalInfoListVM.AttachedData is not null ? "AttachedData" : null)} ";
        }
    }

    void ItemCollectionChanged(object? sender, NotifyCollectionChangedEventArgs e)
    {
        var collectionView = SuyonggaTotalInfoListVM?.ItemCollectionView;
        if (collectionView == null) return;
        LogUtil.AddLog($"ItemCollectionChanged / Total Count: {collectionView.Count} / Action: {e.Action} / OldItems: {e.OldItems?.Count} / NewItems: {e.NewItems?.Count} / ThreadId={Thread.CurrentThread.ManagedThreadId} / IsBackground={Thread.CurrentThread.IsBackground}");
    }

    /// <summary>
    /// The event's first row becomes SelectedSuyongga, and its ImeiUuid and AssetStatus go to
    /// PaginationInfo. With no rows, the previous selection stays and is still pushed to the side
    /// panel.
    /// </summary>
    void ItemSelectionChanged(object? sender, ItemsControlViewModel<ReContractRmUnitManagementQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>.ItemSelectionChangedEventArgs e)
    {
        LogUtil.AddLog($"ItemSelectionChanged / {SuyonggaTotalInfoListVM.SelectionMode} / {e.Items.Count()} / ThreadId={Thread.CurrentThread.ManagedThreadId} / IsBackground={Thread.CurrentThread.IsBackground}");

        if (e.Items.FirstOrDefault() is { } item)
        {
            SuyonggaTotalInfoListVM.PaginationInfo = $"{item.Payload?.RemoteUnitInfo?.ImeiUuid}/{item.Payload?.RemoteUnitInfo?.AssetStatus}";
            SelectedSuyongga = item.Payload;
        }

        if (SubPanelVM != null)
        {
            SubPanelVM.SuyonggaTotalInfo = SelectedSuyongga;
        }
    }

    /// <summary>
    /// Only logs how many rows changed their checked state.
    /// </summary>
    void ItemCheckedChanged(object? sender, ItemsControlViewModel<ReContractRmUnitManagementQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>.ItemSelectionChangedEventArgs e)
    {
        LogUtil.AddLog($"ItemCheckedChanged / {e.Items.Count()} / ManagedThreadId={Thread.CurrentThread.ManagedThreadId}  / IsBackground={Thread.CurrentThread.IsBackground}");
    }

    /// <summary>
    /// Only logs the selection mode, unit and number of selected cells.
    /// </summary>
    void SelectedCellCollectionChanged(object? sender, ItemsControlViewModel<ReContractRmUnitManagementQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>.CellSelectionChangedEventArgs e)
    {
        LogUtil.AddLog($"SelectedCellCollectionChanged / {SuyonggaTotalInfoListVM.SelectionMode} / {SuyonggaTotalInfoListVM.SelectionUnit} / {e.Cells.Count()} / ThreadId={Thread.CurrentThread.ManagedThreadId} / IsBackground={Thread.CurrentThread.IsBackground}");
    }

    /// <summary>
    /// Only logs the double-clicked cells; no menu or selection change follows.
    /// </summary>
    async void CellDoubleClick(object? sender, ItemsControlViewModel<ReContractRmUnitManagementQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>.CellDoubleClickEventArgs e)
    {
        LogUtil.AddLog($"CellDoubleClick / {SuyonggaTotalInfoListVM.SelectionMode} / {SuyonggaTotalInfoListVM.SelectionUnit} / {e.Cells.Count()} / ThreadId={Thread.CurrentThread.ManagedThreadId} / IsBackground={Thread.CurrentThread.IsBackground}");
    }

    void BookMarkStatusChanged(object? sender, BookMarkStatusChangedEventArgs e)
    {
        // This handler reads the selected item only for logging; it is null when no row is
        // selected.
        var item = SuyonggaTotalInfoListVM.SelectedItem?.Payload;
        var assignBookmarkGroup = e.AssignBookmarkGroup;
        LogUtil.AddLog($"BookMarkStatusChanged:  IsBookmarked={item?.SuyonggaInfo.IsBookmarked} / BookMarkStat={item?.SuyonggaInfo.BookMarkStat} / e.BookMarkStat={e.BookMarkStat} / e.AssignBookmarkGroup={assignBookmarkGroup} / ThreadId={Thread.CurrentThread.ManagedThreadId} / IsBackground={Thread.CurrentThread.IsBackground}");

        // Recomputes the pending state from every raw row, not just the row in the event. A row is
        // pending only when BookMarkStat is exactly NO|INTERIM_ADD for an addition or
        // YES|INTERIM_REMOVE for a removal; other flag combinations do not count.
        IsDirty = SuyonggaTotalInfoListVM.RawItems.Any(i => i.SuyonggaInfo.BookMarkStat == (BookMarkStatus.NO | BookMarkStatus.INTERIM_ADD) || i.SuyonggaInfo.BookMarkStat == (BookMarkStatus.YES | BookMarkStatus.INTERIM_REMOVE));
        if (IsDirty)
        {
            var selItemsCount = SuyonggaTotalInfoListVM.RawItems.Count(i => i.SuyonggaInfo.BookMarkStat == (BookMarkStatus.NO | BookMarkStatus.INTERIM_ADD) || i.SuyonggaInfo.BookMarkStat == (BookMarkStatus.YES | BookMarkStatus.INTERIM_REMOVE));

            // Both lists are deferred queries over RawItems, so each Count here enumerates its
            // query once.
            SuyonggaInfoListToBookmarkAdd = SuyonggaTotalInfoListVM.RawItems.Where(i => i.SuyonggaInfo.BookMarkStat == (BookMarkStatus.NO | BookMarkStatus.INTERIM_ADD));
            var addItemsCount = SuyonggaInfoListToBookmarkAdd.Count();

            SuyonggaInfoListToBookmarkRemove = SuyonggaTotalInfoListVM.RawItems.Where(i => i.SuyonggaInfo.BookMarkStat == (BookMarkStatus.YES | BookMarkStatus.INTERIM_REMOVE));
            var removeItemsCount = SuyonggaInfoListToBookmarkRemove.Count();

            List <string> dirtyList = new List<string>();
            // Example: 2 rows to add and 1 to remove give counts 3, 2 and 1, so the message is the
            // interest-group label followed by the localized "All: 3 / Add: 2 / Delete: 1". A zero
            // count leaves its part out.
            string message = "- " + Res.common_InterestGroup;

            string left = $"{Res.common_All}: {selItemsCount}";
            string? middle = null;
            if (addItemsCount > 0)
            {
                middle = $" / {Res.common_Add}: {addItemsCount}";
            }
            string? right = null;
            if (removeItemsCount > 0)
            {
                right = $" / {Res.common_Delete}: {removeItemsCount}";
            }

            message += $"({left}{middle}{right})";
            dirtyList.Add(message);

            IsDirtyMessageList = dirtyList;
        }
        else
        {
            // With nothing pending only the message list is cleared; the add and remove properties
            // are not reassigned.
            IsDirtyMessageList = Enumerable.Empty<string>();
        }
        // Makes the apply command re-read CanApplyInterestSuyongga, which follows IsDirty.
        _applyInterestSuyonggaCommand?.NotifyCanExecuteChanged();
    }

    #endregion
}
