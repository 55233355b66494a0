/*
 * Backs a dialog that loads, for one chosen suyongga and date range, a paged grid of
 * SuyonggaTotalInfoDtoViewModel rows and a two-series line chart built from them. LoadAsync copies
 * the handed-in suyongga and range into QueryParameterVM and calls QueryAsync, which runs the
 * grid's PageQueryCommand. The grid's ItemsLoaded event then stores the page parameter and
 * rebuilds the chart. Bookmark toggles raised by the grid set IsDirty and the add and remove lists
 * that OnApplyInterestSuyongga consumes. Other commands open further menus through
 * Overlay.RequestMenu, and a reload message naming this menu reruns ReLoadAsync.
 */
using System.Diagnostics;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;
using LanvoRix;
using BelraRia;
using FensaTia;
using FensaTia.Localization;
using EldaVio;
using ObvoTo;
using DorleZo;
using CommunityToolkit.Mvvm.Input;
using SciChart.Charting.Visuals.Annotations;
using System.Windows.Media;
using MyRes = FensaTia.Localization.Res;

namespace NorveVio
{
    /// <summary>
    /// Relies on inherited members such as IsDirty, IsDirtyMessageList, LogStr, IsBusy, Overlay,
    /// MessagingService and RunActionInProgressAsync. The constructor must finish before any
    /// command or handler runs, because it builds the grid view model that almost every member
    /// dereferences.
    /// </summary>
    public class MonthlyCostLinkHistoryBySuyonggaViewModel : DialogViewModel
    {
        #region Define Properties...
        /// <summary>
        /// Shared application view model, taken from ViewModelMain.Instance in the constructor. It
        /// supplies the page-query delegate, the column filter list, the interest-group save call
        /// and RequestMenu; being init-only, it cannot be swapped after construction.
        /// </summary>
        public ViewModelMain MainVM { get; init; }
        /// <summary>
        /// Copied from MainVM.AppConfig.UserInfo once, at construction. If AppConfig later points
        /// at another object, this property keeps the old reference.
        /// </summary>
        public UserItemInfo UserInfo { get; set; }
        public SettingByMenu MenuSetting { get; set; }
        #endregion //Define Properties...

        #region Member Variables...
        private MonthlyCostLinkHistoryBySuyonggaQueryParameterDtoViewModel _queryParameterVM;
        private ColumnSelectorViewModel _columnSelectorVM;
        private bool _columnSelectorVisible;
        private bool _showBookMarkGroupPopup;
        /// <summary>
        /// True only when the pending bookmark edits are all removals. OnApplyInterestSuyongga then
        /// deletes them on the server directly instead of opening the interest-group menu.
        /// </summary>
        private bool _hasOnlyRemoveItems;
        /// <summary>
        /// Rows whose BookMarkStat is exactly NO | INTERIM_ADD. BookMarkStatusChanged assigns it,
        /// and its setter also drives ShowBookMarkGroupPopup.
        /// </summary>
        private IEnumerable<SuyonggaTotalInfoDtoViewModel> _suyonggaInfoListToBookmarkAdd;
        /// <summary>
        /// Rows whose BookMarkStat is exactly YES | INTERIM_REMOVE. Both bookmark lists are
        /// deferred LINQ queries over RawItems, so each enumeration re-reads the rows' current
        /// flags rather than a stored snapshot.
        /// </summary>
        private IEnumerable<SuyonggaTotalInfoDtoViewModel> _suyonggaInfoListToBookmarkRemove;
        private bool _isExcelExportEnabled;
        private bool _isShowMemoEnabled;
        private bool _isRegisterMemoEnabled;
        private bool _isMeterHistoryByDayEnabled;
        private bool _isRegisterASEnabled;
        private bool _isInstallDoneManagementEnabled;
        private bool _isInstallChangeManagementEnabled;
        private bool _isRemoteUnitDumpAsNotAvailableEnabled;
        private bool _isRemoteUnitDumpAsLostEnabled;
        private bool _isRemoteUnitInstallCancelRetrieveEnabled;
        /// <summary>
        /// Paged grid of result rows. It is built in the constructor and is disposed and set to
        /// null in Dispose.
        /// </summary>
        private ItemsControlViewModel<MonthlyCostLinkHistoryBySuyonggaQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel> _suyonggaTotalInfoListVM;
        private SuyonggaTotalInfoDtoViewModel _selectedSuyongga;
        /// <summary>
        /// Page request last sent or reported by the grid. QueryAsync creates a fresh one for each
        /// query, and ItemsLoaded overwrites it with the grid's PageQueryDelegateParameter whenever
        /// that is set.
        /// </summary>
        private PaginationQueryItemViewModel<MonthlyCostLinkHistoryBySuyonggaQueryParameterDtoViewModel> _lastPageQueryParam;
        /// <summary>
        /// Replaced by a new SeriesChartViewModel from SeriesChartInit on every ItemsLoaded, so
        /// bindings see a property change rather than edits to the old chart.
        /// </summary>
        private SeriesChartViewModel _monthlyCostLinkHistoryBySuyonggaChartVM;
        private RelayCommand<object> _selectColumnCommand;
        private RelayCommand<object> _applyInterestSuyonggaCommand;
        private RelayCommand<object> _showMemoCommand;
        private RelayCommand<object> _excelExportCommand;
        private RelayCommand<object> _queryCommand;
        private RelayCommand<object> _registerMemoCommand;
        private RelayCommand<object> _registerASCommand;
        private RelayCommand<object> _installDoneManagementCommand;
        private RelayCommand<object> _installChangeManagementCommand;
        private RelayCommand<object> _remoteUnitDumpAsNotAvailableCommand;
        private RelayCommand<object> _remoteUnitDumpAsLostCommand;
        private RelayCommand<object> _remoteUnitInstallCancelRetrieveCommand;
        private RelayCommand<object> _meterHistoryByDayPerSuyonggaCommand;
        private RelayCommand<object> _historyManagementByManualCommand;
        #endregion //Member Variables...

        #region Define Property Getter/Setter...
        public MonthlyCostLinkHistoryBySuyonggaQueryParameterDtoViewModel QueryParameterVM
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
        public IEnumerable<SuyonggaTotalInfoDtoViewModel> SuyonggaInfoListToBookmarkAdd
        {
            get => _suyonggaInfoListToBookmarkAdd;
            set
            {
                // The popup flag is recomputed only when SetProperty reports a change. A null or
                // empty add list hides the bookmark popup; any row to add shows it.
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
        public IEnumerable<SuyonggaTotalInfoDtoViewModel> SuyonggaInfoListToBookmarkRemove
        {
            get => _suyonggaInfoListToBookmarkRemove;
            set
            {
                // Must be assigned after SuyonggaInfoListToBookmarkAdd, because it reads
                // ShowBookMarkGroupPopup; BookMarkStatusChanged keeps that order. Example: 0 adds
                // and 2 removes leave the popup false, so this becomes true. With 1 add and 2
                // removes the popup is true, so this becomes false.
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
        public bool IsMeterHistoryByDayEnabled
        {
            get => _isMeterHistoryByDayEnabled;
            set => SetProperty(ref _isMeterHistoryByDayEnabled, value);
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
        public ItemsControlViewModel<MonthlyCostLinkHistoryBySuyonggaQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel> SuyonggaTotalInfoListVM
        {
            get => _suyonggaTotalInfoListVM;
            set => SetProperty(ref _suyonggaTotalInfoListVM, value);
        }
        public SuyonggaTotalInfoDtoViewModel SelectedSuyongga
        {
            get => _selectedSuyongga;
            set => SetProperty(ref _selectedSuyongga, value);
        }
        /// <summary>
        /// True when the grid holds no items. The count is read from Items on each access, and no
        /// change notification for this property is raised in this class.
        /// </summary>
        public bool HasNoSuyongga => SuyonggaTotalInfoListVM.Items.Count <= 0;
        public PaginationQueryItemViewModel<MonthlyCostLinkHistoryBySuyonggaQueryParameterDtoViewModel> LastPageQueryParam
        {
            get => _lastPageQueryParam;
            set => SetProperty(ref _lastPageQueryParam, value);
        }
        public SeriesChartViewModel MonthlyCostLinkHistoryBySuyonggaChartVM
        {
            get => _monthlyCostLinkHistoryBySuyonggaChartVM;
            set => SetProperty(ref _monthlyCostLinkHistoryBySuyonggaChartVM, value);
        }

        public ICommand SelectColumnCommand
        {
            // Each command property builds its RelayCommand on first read and returns the cached
            // instance afterwards. As a result, the private field stays null until something first
            // reads the property.
            get => _selectColumnCommand ?? (_selectColumnCommand = new RelayCommand<object>(OnSelectColumn, CanSelectColumn));
        }
        public ICommand ApplyInterestSuyonggaCommand
        {
            // CanExecute here is IsDirty. RelayCommand does not re-query on its own, so LoadAsync
            // and BookMarkStatusChanged call NotifyCanExecuteChanged on the field after changing
            // IsDirty; the ?. there covers the case where the command was never created.
            get => _applyInterestSuyonggaCommand ?? (_applyInterestSuyonggaCommand = new RelayCommand<object>(OnApplyInterestSuyongga, CanApplyInterestSuyongga));
        }
        public ICommand ShowMemoCommand
        {
            get => _showMemoCommand ?? (_showMemoCommand = new RelayCommand<object>(OnShowMemo, CanShowMemo));
        }
        public ICommand ExcelExportCommand
        {
            get => _excelExportCommand ?? (_excelExportCommand = new RelayCommand<object>(OnExcelExport, CanExcelExport));
        }
        /// <summary>
        /// The constructor hands this same cached instance to QueryParameterVM, so the query
        /// panel's button and this property share one command.
        /// </summary>
        public ICommand QueryCommand => _queryCommand ?? (_queryCommand = new RelayCommand<object>(OnQuery, CanQuery));
        public ICommand RegisterMemoCommand
        {
            get => _registerMemoCommand ?? (_registerMemoCommand = new RelayCommand<object>(OnRegisterMemo, CanRegisterMemo));
        }
        public ICommand RegisterASCommand
        {
            get => _registerASCommand ?? (_registerASCommand = new RelayCommand<object>(OnRegisterAS, CanRegisterAS));
        }
        public ICommand InstallDoneManagementCommand
        {
            get => _installDoneManagementCommand ?? (_installDoneManagementCommand = new RelayCommand<object>(OnInstallDoneManagement, CanInstallDoneManagement));
        }
        public ICommand InstallChangeManagementCommand
        {
            get => _installChangeManagementCommand ?? (_installChangeManagementCommand = new RelayCommand<object>(OnInstallChangeManagement, CanInstallChangeManagement));
        }
        public ICommand RemoteUnitDumpAsNotAvailableCommand
        {
            get => _remoteUnitDumpAsNotAvailableCommand ?? (_remoteUnitDumpAsNotAvailableCommand = new RelayCommand<object>(OnRemoteUnitDumpAsNotAvailable, CanRemoteUnitDumpAsNotAvailable));
        }
        public ICommand RemoteUnitDumpAsLostCommand
        {
            get => _remoteUnitDumpAsLostCommand ?? (_remoteUnitDumpAsLostCommand = new RelayCommand<object>(OnRemoteUnitDumpAsLost, CanRemoteUnitDumpAsLost));
        }
        public ICommand RemoteUnitInstallCancelRetrieveCommand
        {
            get => _remoteUnitInstallCancelRetrieveCommand ?? (_remoteUnitInstallCancelRetrieveCommand = new RelayCommand<object>(OnRemoteUnitInstallCancelRetrieve, CanRemoteUnitInstallCancelRetrieve));
        }
        public ICommand MeterHistoryByDayPerSuyonggaCommand
        {
            get => _meterHistoryByDayPerSuyonggaCommand ?? (_meterHistoryByDayPerSuyonggaCommand = new RelayCommand<object>(OnMeterHistoryByDayPerSuyongga, CanMeterHistoryByDayPerSuyongga));
        }
        public ICommand HistoryManagementByManualCommand
        {
            get => _historyManagementByManualCommand ?? (_historyManagementByManualCommand = new RelayCommand<object>(OnHistoryManagementByManual, CanHistoryManagementByManual));
        }
        #endregion //Define Property Getter/Setter...

        #region Constructors...
        /// <summary>
        /// Builds the child view models and registers the grid event handlers. The dialog's own
        /// query does not run here; it runs later from LoadAsync once a load parameter arrives.
        /// </summary>
        public MonthlyCostLinkHistoryBySuyonggaViewModel(ViewModelBase parentViewModel = null) : base(parentViewModel)
        {
            WhoAmI = "수용가별종합정보-월과금연계이력 VM";

            //Common...
            MainVM = ViewModelMain.Instance;
            // MainVM must already be initialised at this point, because AppConfig is dereferenced
            // immediately.
            UserInfo = MainVM.AppConfig.UserInfo;

            //Initialize Child Components...
            QueryParameterVM = new MonthlyCostLinkHistoryBySuyonggaQueryParameterDtoViewModel(this)
            {
                QueryCommand = this.QueryCommand,
                ExcelExportCommand = this.ExcelExportCommand,
            };
            QueryParameterVM.QueryFilterVM.IsQueryButtonDefault = false;

            // Starting enable flags: only the daily meter-history action starts enabled. Nothing
            // else in this class changes any of these flags afterwards.
            IsMeterHistoryByDayEnabled = true;
            IsRegisterMemoEnabled = false;
            IsShowMemoEnabled = false;
            IsRegisterASEnabled = false;
            IsExcelExportEnabled = false;

            // Sets up the grid view model and its handler subscriptions only when none exists yet.
            // The selected-item read at the end of this block depends on the grid created here.
            if (SuyonggaTotalInfoListVM == null)
            {
                // The grid's parent is the constructor's parentViewModel, not this instance. Rows
                // are labelled by SuyonggaTitle and grouped by DataSaveDate text. Pagination is on
                // but its actions are off, and the first column stays frozen. PageQueryDelegate
                // points at MainVM's monthly cost link history query, which PageQueryCommand
                // invokes for each page.
                SuyonggaTotalInfoListVM = new(parentViewModel)
                {
                    IsTitleVisible = false,
                    GetItemDisplayNameDelegate = (item) => item.SuyonggaInfo.SuyonggaTitle,
                    GetItemCategoryDelegate = (item) => $"{item.TaxMonthUsageLinkHistoryDetailItem.DataSaveDate}",
                    IsPaginationEnabled = true,
                    IsPaginationActionEnabled = false,
                    FrozenColumnCount = 1,

                    //페이지 로딩을 처리할 함수 등록...
                    PageQueryDelegate = MainVM.DataQueryMaintenanceManagementBySuyonggaMonthlyCostLinkHistory,
                };

                //PageQueryDelegate 실행시 || LocalFilter 실행시 VM 매핑을 위한 Predicate 로직 작성...
                SuyonggaTotalInfoListVM.Filter = (x) =>
                {
                    // Any object that is not a SuyonggaTotalInfoDtoViewModel is kept. For rows, a
                    // blank keyword keeps everything; otherwise both sides are lowered and matched
                    // as a substring. For example, keyword "Ab" keeps the title "CABIN".
                    if (x is SuyonggaTotalInfoDtoViewModel model)
                    {
                        // The keyword is read from the grid on every filter call, so the current
                        // SearchKeyword always applies to the next evaluation.
                        var keyword = SuyonggaTotalInfoListVM.SearchKeyword;
                        if (string.IsNullOrWhiteSpace(keyword))
                        {
                            return true;
                        }
                        keyword = keyword.ToLower();

                        return model.SuyonggaInfo.SuyonggaTitle.ToLower().Contains(keyword);
                    }
                    return true;
                };

                //Nested VM Initialize...
                SuyonggaTotalInfoListVM.InitiaizeVM();
                // The returned task is not awaited, because a constructor cannot await. The
                // handlers below may therefore be registered while that load is still running.
                SuyonggaTotalInfoListVM.LoadAsync();
                // Hands the same lazily created ShowMemoCommand to the grid, so the grid's memo
                // action goes through CanShowMemo and OnShowMemo.
                SuyonggaTotalInfoListVM.ShowMemoCommand = ShowMemoCommand;

                //필요한 Event Handler 등록...
                WeakEventManager<ItemsControlViewModel<MonthlyCostLinkHistoryBySuyonggaQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>, RunResultEventArgs>.AddHandler(SuyonggaTotalInfoListVM, "RunCompleted", RunCompleted);
                // These weak subscriptions, like the one above, let the grid raise events without
                // keeping this view model alive. Dispose removes each one by the same event name
                // and handler, so the names here and there must stay in step.
                WeakEventManager<ItemsControlViewModel<MonthlyCostLinkHistoryBySuyonggaQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>, EventArgs>.AddHandler(SuyonggaTotalInfoListVM, "ItemsLoaded", ItemsLoaded);
                WeakEventManager<ItemsControlViewModel<MonthlyCostLinkHistoryBySuyonggaQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>, System.Collections.Specialized.NotifyCollectionChangedEventArgs>.AddHandler(SuyonggaTotalInfoListVM, "ItemCollectionChanged", ItemCollectionChanged);
                WeakEventManager<ItemsControlViewModel<MonthlyCostLinkHistoryBySuyonggaQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>, ItemsControlViewModel<MonthlyCostLinkHistoryBySuyonggaQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>.ItemSelectionChangedEventArgs>.AddHandler(SuyonggaTotalInfoListVM, "ItemSelectionChanged", ItemSelectionChanged);
                WeakEventManager<ItemsControlViewModel<MonthlyCostLinkHistoryBySuyonggaQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>, ItemsControlViewModel<MonthlyCostLinkHistoryBySuyonggaQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>.ItemSelectionChangedEventArgs>.AddHandler(SuyonggaTotalInfoListVM, "ItemCheckedChanged", ItemCheckedChanged);
                WeakEventManager<ItemsControlViewModel<MonthlyCostLinkHistoryBySuyonggaQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>, ItemsControlViewModel<MonthlyCostLinkHistoryBySuyonggaQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>.CellSelectionChangedEventArgs>.AddHandler(SuyonggaTotalInfoListVM, "SelectedCellCollectionChanged", SelectedCellCollectionChanged);
                WeakEventManager<ItemsControlViewModel<MonthlyCostLinkHistoryBySuyonggaQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>, ItemsControlViewModel<MonthlyCostLinkHistoryBySuyonggaQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>.CellDoubleClickEventArgs>.AddHandler(SuyonggaTotalInfoListVM, "CellDoubleClick", CellDoubleClick);

                // Every bookmark toggle in the grid lands in BookMarkStatusChanged, which rebuilds
                // IsDirty and the add and remove lists.
                WeakEventManager<ItemsControlViewModel<MonthlyCostLinkHistoryBySuyonggaQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>, BookMarkStatusChangedEventArgs>.AddHandler(SuyonggaTotalInfoListVM, "BookMarkStatusChanged", BookMarkStatusChanged);

                // Null when the grid has no selected item yet. Later selections update it through
                // ItemSelectionChanged and SelectedCellCollectionChanged.
                SelectedSuyongga = SuyonggaTotalInfoListVM.SelectedItem?.Payload;
            }

            // Shares MainVM's DataGridColumnFilterListVM, so column filter state lives on the
            // application-wide object rather than in this dialog.
            ColumnSelectorVM = new ColumnSelectorViewModel(this)
            {
                DataGridColumnFilterListVM = MainVM.DataGridColumnFilterListVM,
            };

            ///////////////////////////////////////////////////////////////////////////////////////////
            //이전 메뉴의 선택 사항들을 추후에도 유지하기 위한 조치로서 별도로 BookMark 등을 위한 SettingByMenu 변수는 Singleton Design Pattern 을 적용 함...
            //////////////////////////////////////////////////////////////////////////////////////////
            if (MainVM.SettingByMenuDict == null)
            {
                // Created only when missing, so entries already stored on the shared main view
                // model survive across dialogs.
                MainVM.SettingByMenuDict = new();
            }
        }
        #endregion //Constructors...

        #region Commands...
        #region ColumnSelector 처리
        private bool CanSelectColumn(object obj)
        {
            return true;
        }
        private void OnSelectColumn(object obj)
        {
            try
            {
                if (CanSelectColumn(obj) == false)
                {
                    return;
                }
                // CanSelectColumn always returns true, so each invocation reaches the toggle below
                // and flips the pane's visibility.
                LogUtil.AddLog($"{MyRes.common_SelectColumn}: obj={obj}", LogType.DEBUG, LogSrcType.PC);

                LogUtil.AddLog($"ColumnSelectorVisible={ColumnSelectorVisible}", LogType.DEBUG, LogSrcType.PC);

                //ToggleButton's Checked 상태로 ColumnSelector Pane 의 Visible 속성을 제어함...
                ColumnSelectorVisible = !ColumnSelectorVisible;

                var _ = this.ColumnSelectorVM.DataGridColumnFilterListVM;
            }
            catch (Exception exp)
            {
                // Each command handler in this class wraps its whole body in a try and only logs
                // in the catch. Exceptions from an async void handler are therefore recorded here
                // rather than rethrown to the dispatcher.
                LogUtil.AddLog($"{exp.GetType()}\r\n{exp.Message}\r\n{exp.StackTrace}", LogType.ERROR, LogSrcType.PC);
            }
        }
        #endregion //ColumnSelector 처리

        #region Parent ViewModel의 ApplyInterestSuyongga 실행시킴...
        /// <summary>
        /// Reads the inherited IsDirty flag, which BookMarkStatusChanged sets and LoadAsync clears.
        /// </summary>
        private bool CanApplyInterestSuyongga(object obj)
        {
            //수용가 관심그룹 등록정보가 변경되었을 때만..
            return IsDirty;
        }
        /// <summary>
        /// Follows one of two paths. When every pending edit is a removal, the rows are deleted on
        /// the server directly. Otherwise, when there are rows to add, the interest-group menu
        /// opens with all pending rows so the user picks groups there. When neither flag is set,
        /// the handler only logs.
        /// </summary>
        private async void OnApplyInterestSuyongga(object obj)
        {
            try
            {
                if (CanApplyInterestSuyongga(obj) == false)
                {
                    return;
                }
                LogUtil.AddLog($"{MyRes.common_ApplyFavoriteSuyongga}: obj={obj}", LogType.DEBUG, LogSrcType.PC);

                // Written by the local RunCode closure on the failure path and read inside the
                // alert lambda queued from there.
                string errorLog = null;

                //관심그룹에서 Remove만 수행함...
                //수용가 관심그룹 추가/Delete Confiam...
                if (HasOnlyRemoveItems)
                {
                    // Count() enumerates the deferred remove query, so this figure reflects the
                    // rows' flags at this moment.
                    LogUtil.AddLog($"BookMark Remove Process...: Target Items = {SuyonggaInfoListToBookmarkRemove.Count()}", LogType.INFO, LogSrcType.PC);
                    // RunCode is a local function declared after the call that uses it, which C#
                    // allows. The progress wrapper shows its begin and end reports while the
                    // delete runs.
                    await RunActionInProgressAsync((progress) => RunCode(progress), MyRes.common_BookmarkSuyongga);
                    async Task RunCode(IProgress<string> progress)
                    {
                        LogUtil.AddLog($"RunActionInProgressAsync:  (ThreadId: {Thread.CurrentThread.ManagedThreadId} / IsBackground: {Thread.CurrentThread.IsBackground})", LogType.INFO, LogSrcType.PC);

                        //실행중인 메시지 출력...
                        progress?.Report($"{MyRes.common_Delete}: {MyRes.common_Begin}");

                        //관심 그룹 등록 요청...
                        var result = await MainVM.FundamentalDataSaveInterestGroupItem(SuyonggaInfoListToBookmarkRemove, SetType.DELETE, true);
                        // The result bundles QueryResult, ResultData and ErrorLog; only a
                        // successful QueryResult produces the success and fail lists read below.
                        var queryRslt = result.QueryResult;
                        if (queryRslt.IsSuccess)
                        {
                            var successList = result.ResultData.SuccessList;
                            var failList = result.ResultData.FailList;
                            LogUtil.AddLog($"successList={successList.Count()} / failList={failList.Count()}", LogType.INFO, LogSrcType.PC);
                            // A partly failed save still takes the success branch. The counts are
                            // shown, for example 3 succeeded and 1 failed, and the reload message
                            // below is sent anyway.
                            if (failList.Any())
                            {
                                BeginInvoke(() => DialogManager.Alert(Overlay, $"일부 수용가 처리 실패\r\n- 성공: {successList.Count()} / 실패: {failList.Count()}"));
                            }

                            //DataReloadRequestMessage 를 통한 초기화...
                            var reloadTargetList = new List<MenuType>()
                            {
                                MenuType.수용가별종합정보_월과금연계이력,

                                //WorkOrder 해지/복구 처리시 수용가 관심그룹도 등록/삭제 발생시킴에 따라 요청 추가 함...
                                MenuType.관심그룹,
                            };
                            // The target list holds two distinct values, so Distinct leaves it
                            // unchanged. InitMessaging registers this view model for messages
                            // naming this menu, so sending this message triggers this dialog's own
                            // ReLoadAsync as well as a reload of the interest-group menu.
                            DataReloadRequestMessageWithTarget<MenuType> message = new(reloadTargetList.Distinct().ToList(), MenuType.수용가별종합정보_월과금연계이력);
                            MessagingService.SendMessage(message);
                        }
                        else
                        {
                            // Joins ErrorLog, the result code with its display error code, and the
                            // reason on separate lines before logging and alerting.
                            errorLog = $"{result.ErrorLog}\r\n- {queryRslt.ResultCode}({MyRes.common_ErrorCode}: {queryRslt.ResultErrorCodeDisplay})\r\n- {queryRslt.Reason}";
                            LogUtil.AddLog($"{errorLog}", LogType.ERROR, LogSrcType.PC);
                            this.BeginInvoke(() => DialogManager.Alert(Overlay, errorLog));
                        }

                        //실행완료 메시지 출력...
                        progress?.Report($"{MyRes.common_Delete}: {MyRes.common_End}");
                    }
                    // Ends the handler so that the add-path check below never runs after a
                    // removal-only save.
                    return;
                }

                if (ShowBookMarkGroupPopup)
                {
                    // Union yields each row only once, even when it appears in both lists. An
                    // empty union throws, and the catch below only logs that exception.
                    var bookmarkTargetItems = SuyonggaInfoListToBookmarkAdd.Union(SuyonggaInfoListToBookmarkRemove);
                    if (bookmarkTargetItems.Count() <= 0)
                    {
                        throw new TargetParameterCountException($"bookmarkTargetItems count is 0");
                    }

                    //비즈니스 로직 수행...
                    LogUtil.AddLog($"BookMark Add/Remove Process...: Target Items = {bookmarkTargetItems.Count()}", LogType.INFO, LogSrcType.PC);

                    //수용가 관심그룹 추가창 호출...
                    MainVM.RequestMenu(MenuType.관심그룹, null, false, null, MenuType.수용가별종합정보_월과금연계이력, bookmarkTargetItems);
                }
            }
            catch (Exception exp)
            {
                LogUtil.AddLog($"{exp.GetType()}\r\n{exp.Message}\r\n{exp.StackTrace}", LogType.ERROR, LogSrcType.PC);
            }
        }
        #endregion //Parent ViewModel의 ApplyInterestSuyongga 실행시킴...

        #region ShowMemo 요청함...
        /// <summary>
        /// Enabled for a non-empty collection of rows or for a single row. Any other parameter,
        /// including null, disables the command.
        /// </summary>
        private bool CanShowMemo(object obj)
        {
            if (obj is IEnumerable<SuyonggaTotalInfoDtoViewModel> checkedItems && checkedItems.IsNullOrEmpty() == false)
            {
                return true;
            }
            else if (obj is SuyonggaTotalInfoDtoViewModel selectedItem)
            {
                return true;
            }
            return false;
        }
        /// <summary>
        /// Opens the memo detail menu for exactly one row, but only when that row has a valid memo.
        /// Every other case ends with a toast.
        /// </summary>
        private async void OnShowMemo(object obj)
        {
            try
            {
                if (CanShowMemo(obj) == false)
                {
                    return;
                }
                LogUtil.AddLog($"{MyRes.common_MemoShow}: obj={obj}", LogType.DEBUG, LogSrcType.PC);

                // For a collection, the parameter only has to pass the guard; the row acted on
                // comes from the grid's CheckedRawItems. With no checked rows the user gets a
                // no-selection toast, and with two a single-item toast. With exactly one, its memo
                // detail opens when IsValidSuyonggaMemo is true.
                if (obj is IEnumerable<SuyonggaTotalInfoDtoViewModel> checkedItems && checkedItems.IsNullOrEmpty() == false)
                {
                    if (SuyonggaTotalInfoListVM.CheckedRawItems.IsNullOrEmpty())
                    {
                        // Toasts appear only when ParentViewModel implements IOverlay; otherwise
                        // these early returns are silent.
                        if (ParentViewModel is IOverlay overlayParent1)
                        {
                            overlayParent1.ToastAsync(MyRes.common_NoSelectedItems);
                        }
                        return;
                    }
                    else if (SuyonggaTotalInfoListVM.CheckedRawItems.Count() > 1)
                    {
                        if (ParentViewModel is IOverlay overlayParent2)
                        {
                            overlayParent2.ToastAsync(MyRes.common_SelectSingleItemOnly);
                        }
                        return;
                    }

                    var checkedItem = SuyonggaTotalInfoListVM.CheckedRawItems.FirstOrDefault();
                    if (checkedItem.SuyonggaInfo.SuyonggaMemo.IsValidSuyonggaMemo)
                    {
                        // Opens the memo detail menu on Overlay with the row as payload; the
                        // handler returns once that request completes.
                        await Overlay.RequestMenu(MenuType.수용가메모게시판_상세보기, null, false, null, MenuType.NONE, checkedItem);
                        return;
                    }
                    else
                    {
                        if (ParentViewModel is IOverlay overlayParent1)
                        {
                            overlayParent1.ToastAsync("등록된 메모가 없습니다!");
                        }
                        return;
                    }
                }
                else if (obj is SuyonggaTotalInfoDtoViewModel selectedItem)
                {
                    if (selectedItem.SuyonggaInfo.SuyonggaMemo.IsValidSuyonggaMemo)
                    {
                        await Overlay.RequestMenu(MenuType.수용가메모게시판_상세보기, null, false, null, MenuType.NONE, selectedItem);
                        return;
                    }
                    else
                    {
                        if (ParentViewModel is IOverlay overlayParent1)
                        {
                            overlayParent1.ToastAsync("등록된 메모가 없습니다!");
                        }
                        return;
                    }
                }

                if (ParentViewModel is IOverlay overlayParent)
                {
                    overlayParent.ToastAsync(MyRes.common_NoSelectedItems);
                }
            }
            catch (Exception exp)
            {
                LogUtil.AddLog($"{exp.GetType()}\r\n{exp.Message}\r\n{exp.StackTrace}", LogType.ERROR, LogSrcType.PC);
            }
        }
        #endregion //ShowMemo 요청함...

        #region ExcelExport 요청함...
        private bool CanExcelExport(object obj)
        {
            // Disables export when the grid is missing or holds no items.
            if (SuyonggaTotalInfoListVM == null || SuyonggaTotalInfoListVM.Items.Count == 0)
            {
                return false;
            }
            return true;
        }
        /// <summary>
        /// Asks for a target file, then converts every grid row into a column-to-text dictionary
        /// and writes them, with a header naming the queried suyongga, through the progress
        /// wrapper.
        /// </summary>
        private async void OnExcelExport(object obj)
        {
            try
            {
                if (CanExcelExport(obj) == false)
                {
                    return;
                }
                LogUtil.AddLog($"{MyRes.common_Excel} 내보내기: obj={obj}", LogType.DEBUG, LogSrcType.PC);

                // The dialog returns the chosen path; null or empty means the user cancelled, and
                // nothing is written.
                var filepath = UtilExcel.OpenExcelSaveDialog("수용가월과금연계이력");
                //중단: 취소됌
                if (string.IsNullOrEmpty(filepath))
                {
                    return;
                }

                await RunActionInProgressAsync((progress) => RunCode(progress));
                async Task RunCode(IProgress<string> progress)
                {
                    LogUtil.AddLog($"RunActionInProgressAsync:  (ThreadId: {Thread.CurrentThread.ManagedThreadId} / IsBackground: {Thread.CurrentThread.IsBackground})", LogType.INFO, LogSrcType.PC);

                    //실행중인 메시지 출력...
                    progress?.Report($"{MyRes.common_Excel}: {MyRes.common_Begin}");

                    //화면의 데이터를 엑셀로 내보내기...
                    List<Dictionary<string, string>> dics = [];
                    // Rows are converted on a thread-pool thread. FixColumnAdd fills one
                    // dictionary per row using this menu's layout, and the list is read only after
                    // the await completes.
                    await Task.Run(() =>
                    {
                        foreach (var item in SuyonggaTotalInfoListVM.Items.Select(c => c.Payload))
                        {
                            Dictionary<string, string> dic = [];
                            ExcelConvertManager.FixColumnAdd(MenuType.수용가별종합정보_월과금연계이력, dic, item);
                            dics.Add(dic);
                        }
                    });
                    // Rows are sorted by the value of each dictionary's first entry before
                    // becoming a DataTable; an empty dictionary yields a null value and sorts
                    // first. For example, first values "B" and "A" put the "A" row on top.
                    var convDataTable_Result = UtilExcel.ConvertToDataTable(dics.OrderBy(c => c.FirstOrDefault().Value).ToList());

                    //엑셀로 내보내기...
                    Dictionary<string, string> dicHead = [];
                    // Header fields come from QueryParameterVM.SelectedSuyongga, not from the grid
                    // rows. A null name or number is written as an empty string.
                    dicHead.Add("수용가명", QueryParameterVM.SelectedSuyongga.SuyonggaInfo.SuyName ?? "");
                    dicHead.Add("수용가번호", QueryParameterVM.SelectedSuyongga.SuyonggaInfo.SuyonggaNumber ?? "");
                    UtilExcel.PagingExcelExport(filepath, "수용가월과금연계이력", dicHead, convDataTable_Result);

                    //실행완료 메시지 출력...
                    progress?.Report($"{MyRes.common_Excel}: {MyRes.common_End}");
                }
            }
            catch (Exception exp)
            {
                LogUtil.AddLog($"{exp.GetType()}\r\n{exp.Message}\r\n{exp.StackTrace}", LogType.ERROR, LogSrcType.PC);
            }
        }
        #endregion //ExcelExport 요청함...

        #region Query 요청함...
        private bool CanQuery(object obj)
        {
            return true;
        }
        private async void OnQuery(object obj)
        {
            try
            {
                if (CanQuery(obj) == false)
                {
                    return;
                }
                LogUtil.AddLog($"조회: obj={obj}", LogType.DEBUG, LogSrcType.PC);

                // Runs against the live QueryParameterVM, so whatever the query panel currently
                // holds is what gets queried.
                await QueryAsync(QueryParameterVM);
            }
            catch (Exception exp)
            {
                LogUtil.AddLog($"{exp.GetType()}\r\n{exp.Message}\r\n{exp.StackTrace}", LogType.ERROR, LogSrcType.PC);
            }
        }
        #endregion //Query 요청함...

        #region RegisterMemo 처리...
        private bool CanRegisterMemo(object obj)
        {
            // The command parameter must be a non-empty row collection; a single row or null
            // disables the command.
            if (obj is IEnumerable<SuyonggaTotalInfoDtoViewModel> checkedItems && checkedItems.IsNullOrEmpty() == false)
            {
                return true;
            }
            return false;
        }
        private async void OnRegisterMemo(object obj)
        {
            try
            {
                if (CanRegisterMemo(obj) == false)
                {
                    return;
                }
                LogUtil.AddLog($"메모등록: obj={obj}", LogType.DEBUG, LogSrcType.PC);

                if (obj is IEnumerable<SuyonggaTotalInfoDtoViewModel> checkedItems)
                {
                    // The whole collection goes to the memo registration menu, so several rows can
                    // be registered at once, unlike OnShowMemo.
                    await Overlay.RequestMenu(MenuType.수용가메모게시판_등록, null, false, null, MenuType.NONE, checkedItems);
                }
                //중단: 아래가 실행되지않아야함...
                else
                {
                    if (ParentViewModel is IOverlay overlayParent)
                    {
                        overlayParent.ToastAsync(MyRes.common_NoSelectedItems);
                    }
                }
            }
            catch (Exception exp)
            {
                LogUtil.AddLog($"{exp.GetType()}\r\n{exp.Message}\r\n{exp.StackTrace}", LogType.ERROR, LogSrcType.PC);
            }
        }
        #endregion //RegisterMemo 처리...

        #region AS 접수 등록 처리...
        private bool CanRegisterAS(object obj)
        {
            if (obj is IEnumerable<SuyonggaTotalInfoDtoViewModel> checkedItems && checkedItems.IsNullOrEmpty() == false)
            {
                return true;
            }
            return false;
        }
        /// <summary>
        /// Opens the AS intake menu in new-entry mode for the checked rows passed as the parameter.
        /// </summary>
        private async void OnRegisterAS(object obj)
        {
            try
            {
                if (CanRegisterAS(obj) == false)
                {
                    return;
                }
                LogUtil.AddLog($"AS접수등록: obj={obj}", LogType.DEBUG, LogSrcType.PC);

                if (obj is IEnumerable<SuyonggaTotalInfoDtoViewModel> checkedItems)
                {
                    if (checkedItems.IsNullOrEmpty())
                    {
                        if (ParentViewModel is IOverlay overlayParent)
                        {
                            overlayParent.ToastAsync(MyRes.common_NoSelectedItems);
                        }
                        return;
                    }

                    // The payload is a value tuple. Its element names exist only at compile time,
                    // so the receiving menu sees the row collection as the first item and
                    // EditModeType.NEW as the second.
                    await Overlay.RequestMenu(MenuType.AS요청게시판_접수, null, false, null, MenuType.NONE,
                        (
                            suyonggaTotalInfoListToBookmarkAdd: checkedItems,
                            editModeType: EditModeType.NEW
                        ));
                }
                //중단: 아래가 실행되지않아야함...
                else
                {
                    if (ParentViewModel is IOverlay overlayParent)
                    {
                        overlayParent.ToastAsync(MyRes.common_NoSelectedItems);
                    }
                }
            }
            catch (Exception exp)
            {
                LogUtil.AddLog($"{exp.GetType()}\r\n{exp.Message}\r\n{exp.StackTrace}", LogType.ERROR, LogSrcType.PC);
            }
        }
        #endregion //AS 접수 등록 처리...

        #region InstallDoneManagement 요청함...
        private bool CanInstallDoneManagement(object obj)
        {
            return true;
        }
        private async void OnInstallDoneManagement(object obj)
        {
            try
            {
                if (CanInstallDoneManagement(obj) == false)
                {
                    return;
                }
                LogUtil.AddLog($"설치완료관리: obj={obj}", LogType.DEBUG, LogSrcType.PC);

                // The only step after logging is this selection check. It relies on
                // SelectedSuyongga as kept by the grid selection handlers, not on
                // QueryParameterVM.SelectedSuyongga.
                if (SelectedSuyongga == null)
                {
                    if (ParentViewModel is IOverlay overlayParent)
                    {
                        overlayParent.ToastAsync(MyRes.common_NoSelectedItems);
                    }
                    return;
                }
            }
            catch (Exception exp)
            {
                LogUtil.AddLog($"{exp.GetType()}\r\n{exp.Message}\r\n{exp.StackTrace}", LogType.ERROR, LogSrcType.PC);
            }
        }
        #endregion //InstallDoneManagement 요청함...

        #region InstallChangeManagement 요청함...
        private bool CanInstallChangeManagement(object obj)
        {
            return true;
        }
        private async void OnInstallChangeManagement(object obj)
        {
            try
            {
                if (CanInstallChangeManagement(obj) == false)
                {
                    return;
                }
                LogUtil.AddLog($"설치변경관리: obj={obj}", LogType.DEBUG, LogSrcType.PC);

                // Has the same shape as OnInstallDoneManagement: it checks SelectedSuyongga and
                // toasts through ParentViewModel when nothing is selected.
                if (SelectedSuyongga == null)
                {
                    if (ParentViewModel is IOverlay overlayParent)
                    {
                        overlayParent.ToastAsync(MyRes.common_NoSelectedItems);
                    }
                    return;
                }
            }
            catch (Exception exp)
            {
                LogUtil.AddLog($"{exp.GetType()}\r\n{exp.Message}\r\n{exp.StackTrace}", LogType.ERROR, LogSrcType.PC);
            }
        }
        #endregion //InstallChangeManagement 요청함...

        #region RemoteUnitDumpAsNotAvailable 요청함...
        private bool CanRemoteUnitDumpAsNotAvailable(object obj)
        {
            if (obj is IEnumerable<SuyonggaTotalInfoDtoViewModel> checkedItems && checkedItems.IsNullOrEmpty() == false)
            {
                return true;
            }
            return false;
        }
        /// <summary>
        /// Shows a confirmation dialog for the checked rows, waits for it, and then logs how it
        /// closed.
        /// </summary>
        private async void OnRemoteUnitDumpAsNotAvailable(object obj)
        {
            try
            {
                if (CanRemoteUnitDumpAsNotAvailable(obj) == false)
                {
                    return;
                }
                LogUtil.AddLog($"폐기처리(불용): obj={obj}", LogType.DEBUG, LogSrcType.PC);

                if (obj is IEnumerable<SuyonggaTotalInfoDtoViewModel> checkedItems)
                {
                    // The confirm view model is created here and passed into RequestMenu, so its
                    // IsOk and result properties can be read after the awaited request returns.
                    var vm = new RemoteUnitDumpAsNotAvailableTargetConfirmViewModel(this)
                    {
                        OkContents = $"{MyRes.common_CancelRegistered}({MyRes.common_Delete})"
                    };
                    // Unlike most menu requests in this class, this one passes the view model and
                    // true as the second and third arguments, with the checked rows as payload.
                    var win = await Overlay.RequestMenu(MenuType.폐기처리_불용_대상재확인,
                       vm,
                       true,
                       null,
                       MenuType.NONE,
                       checkedItems);
                    if (vm != null)
                    {
                        //중단: Recieve Dialog OK...
                        if (vm.IsOk)
                        {
                            // On OK, only the size of ExportTargetSuyonggaList is logged; on
                            // cancel, the SelectedRestult value is logged.
                            LogUtil.AddLog($"ExportTargetSuyonggaList={(vm.ExportTargetSuyonggaList.Count())}", LogType.INFO, LogSrcType.PC);
                        }
                        //중단: Cancel...
                        else
                        {
                            LogUtil.AddLog($"SelectedRestult={vm.SelectedRestult}", LogType.INFO, LogSrcType.PC);
                        }
                    }
                }
                //중단: 아래가 실행되지않아야함...
                else
                {
                    if (ParentViewModel is IOverlay overlayParent)
                    {
                        overlayParent.ToastAsync(MyRes.common_NoSelectedItems);
                    }
                }
            }
            catch (Exception exp)
            {
                LogUtil.AddLog($"{exp.GetType()}\r\n{exp.Message}\r\n{exp.StackTrace}", LogType.ERROR, LogSrcType.PC);
            }
        }
        #endregion //RemoteUnitDumpAsNotAvailable 요청함...

        #region RemoteUnitDumpAsLost 처리...
        private bool CanRemoteUnitDumpAsLost(object obj)
        {
            if (obj is IEnumerable<SuyonggaTotalInfoDtoViewModel> checkedItems && checkedItems.IsNullOrEmpty() == false)
            {
                return true;
            }
            return false;
        }
        private async void OnRemoteUnitDumpAsLost(object obj)
        {
            try
            {
                if (CanRemoteUnitDumpAsLost(obj) == false)
                {
                    return;
                }
                LogUtil.AddLog($"폐기처리(분실): obj={obj}", LogType.DEBUG, LogSrcType.PC);

                if (obj is IEnumerable<SuyonggaTotalInfoDtoViewModel> checkedItems)
                {
                    // Mirrors the not-available flow, using the lost-unit confirm view model and
                    // menu type; the OK label is built from the same resources.
                    var vm = new RemoteUnitDumpAsLostTargetConfirmViewModel(this)
                    {
                        OkContents = $"{MyRes.common_CancelRegistered}({MyRes.common_Delete})"
                    };
                    var win = await Overlay.RequestMenu(MenuType.폐기처리_분실_대상재확인,
                       vm,
                       true,
                       null,
                       MenuType.NONE,
                       checkedItems);
                    if (vm != null)
                    {
                        //중단: Recieve Dialog OK...
                        if (vm.IsOk)
                        {
                            LogUtil.AddLog($"ExportTargetSuyonggaList={(vm.ExportTargetSuyonggaList.Count())}", LogType.INFO, LogSrcType.PC);
                        }
                        //중단: Cancel...
                        else
                        {
                            LogUtil.AddLog($"SelectedRestult={vm.SelectedRestult}", LogType.INFO, LogSrcType.PC);
                        }
                    }
                }
                //중단: 아래가 실행되지않아야함...
                else
                {
                    if (ParentViewModel is IOverlay overlayParent)
                    {
                        overlayParent.ToastAsync(MyRes.common_NoSelectedItems);
                    }
                }
            }
            catch (Exception exp)
            {
                LogUtil.AddLog($"{exp.GetType()}\r\n{exp.Message}\r\n{exp.StackTrace}", LogType.ERROR, LogSrcType.PC);
            }
        }
        #endregion //RemoteUnitDumpAsLost 처리...

        #region RemoteUnitInstallCancelRetrieve 처리...
        private bool CanRemoteUnitInstallCancelRetrieve(object obj)
        {
            if (obj is IEnumerable<SuyonggaTotalInfoDtoViewModel> checkedItems && checkedItems.IsNullOrEmpty() == false)
            {
                return true;
            }
            return false;
        }
        private async void OnRemoteUnitInstallCancelRetrieve(object obj)
        {
            try
            {
                if (CanRemoteUnitInstallCancelRetrieve(obj) == false)
                {
                    return;
                }
                LogUtil.AddLog($"설치취소(회수): obj={obj}", LogType.DEBUG, LogSrcType.PC);

                if (obj is IEnumerable<SuyonggaTotalInfoDtoViewModel> checkedItems)
                {
                    // Follows the same confirm-then-log flow, but with the install-cancel confirm
                    // view model, its own menu type, and an OK label built from the cancel-install
                    // and retrieve resources.
                    var vm = new RemoteUnitInstallCancelTargetConfirmViewModel(this)
                    {
                        OkContents = $"{MyRes.common_CancelInstall}({MyRes.common_Retrieve})"
                    };
                    var win = await Overlay.RequestMenu(MenuType.설치취소_회수_대상재확인,
                       vm,
                       true,
                       null,
                       MenuType.NONE,
                       checkedItems);
                    if (vm != null)
                    {
                        //중단: Recieve Dialog OK...
                        if (vm.IsOk)
                        {
                            LogUtil.AddLog($"ExportTargetSuyonggaList={(vm.ExportTargetSuyonggaList.Count())}", LogType.INFO, LogSrcType.PC);
                        }
                        //중단: Cancel...
                        else
                        {
                            LogUtil.AddLog($"SelectedRestult={vm.SelectedRestult}", LogType.INFO, LogSrcType.PC);
                        }
                    }
                }
                //중단: 아래가 실행되지않아야함...
                else
                {
                    if (ParentViewModel is IOverlay overlayParent)
                    {
                        overlayParent.ToastAsync(MyRes.common_NoSelectedItems);
                    }
                }
            }
            catch (Exception exp)
            {
                LogUtil.AddLog($"{exp.GetType()}\r\n{exp.Message}\r\n{exp.StackTrace}", LogType.ERROR, LogSrcType.PC);
            }
        }
        #endregion //RemoteUnitInstallCancelRetrieve 처리...

        #region 일단위 수용가 검침이력  처리...
        private bool CanMeterHistoryByDayPerSuyongga(object obj)
        {
            return true;
        }
        /// <summary>
        /// Opens the overall-by-suyongga menu for the queried suyongga, passing along every row
        /// currently in the grid.
        /// </summary>
        private async void OnMeterHistoryByDayPerSuyongga(object obj)
        {
            try
            {
                if (CanMeterHistoryByDayPerSuyongga(obj) == false)
                {
                    return;
                }
                LogUtil.AddLog($" 일단위 수용가 검침이력: obj={obj}", LogType.DEBUG, LogSrcType.PC);

                // This handler and OnHistoryManagementByManual read
                // QueryParameterVM.SelectedSuyongga, the queried suyongga. When it is missing,
                // they toast through MainVM rather than ParentViewModel.
                if (QueryParameterVM?.SelectedSuyongga == null)
                {
                    MainVM.ToastAsync(MyRes.common_NoSelectedItems);
                    return;
                }
                var selectedSuyongga = QueryParameterVM.SelectedSuyongga;
                // The overall menu receives all raw rows of the grid plus the selected suyongga,
                // wrapped in a new parameter view model with no parent.
                var dataTupple = new OverallBySuyonggaQueryParameterDtoViewModel(null)
                {
                    SuyonggaTotalInfoList = SuyonggaTotalInfoListVM.RawItems,
                    SelectedSuyonggaInfo = selectedSuyongga,
                };
                await Overlay.RequestMenu(MenuType.수용가별종합정보,
                    null,
                    false,
                    null,
                    MenuType.NONE,
                    dataTupple);
            }
            catch (Exception exp)
            {
                LogUtil.AddLog($"{exp.GetType()}\r\n{exp.Message}\r\n{exp.StackTrace}", LogType.ERROR, LogSrcType.PC);
            }
        }
        #endregion //일단위 수용가 검침이력  처리...

        #region 수기 내역관리  처리...
        private bool CanHistoryManagementByManual(object obj)
        {
            return true;
        }
        /// <summary>
        /// Opens the manual metering history menu for the queried suyongga, handing over the
        /// current query range widened to whole months.
        /// </summary>
        private async void OnHistoryManagementByManual(object obj)
        {
            try
            {
                if (CanHistoryManagementByManual(obj) == false)
                {
                    return;
                }
                LogUtil.AddLog($"수기검침 내역관리: obj={obj}", LogType.DEBUG, LogSrcType.PC);

                if (QueryParameterVM?.SelectedSuyongga == null)
                {
                    MainVM.ToastAsync(MyRes.common_NoSelectedItems);
                    return;
                }
                var selectedSuyongga = QueryParameterVM.SelectedSuyongga;
                var dataTupple = new ManualMeterHistoryManagementQueryParameterDtoViewModel(null)
                {
                    SelectedSuyongga = selectedSuyongga,
                };
                // Copies the current query range into the manual-history parameter. StartDate goes
                // through ToFirstDayOfMonth, and EndDate through ToLastDayOfMonth and EndOfDay.
                // This uses the same ExtraInfoDeliveryQueryFilterItem channel that LoadAsync reads
                // from an incoming parameter.
                var toFrom = QueryParameterVM.QueryFilterVM.CurrentQueryFilterItem;
                dataTupple.QueryFilterVM.ExtraInfoDeliveryQueryFilterItem = new(2020, 2035, 1, 12)
                {
                    StartDate = toFrom.StartDate.ToFirstDayOfMonth(),
                    EndDate = toFrom.EndDate.ToLastDayOfMonth().EndOfDay(),
                };
                await Overlay.RequestMenu(MenuType.수기검침내역관리,
                    null,
                    false,
                    null,
                    MenuType.NONE,
                    dataTupple);
            }
            catch (Exception exp)
            {
                LogUtil.AddLog($"{exp.GetType()}\r\n{exp.Message}\r\n{exp.StackTrace}", LogType.ERROR, LogSrcType.PC);
            }
        }
        #endregion //수기 내역관리  처리...
        #endregion //Commands...

        #region 초기화 처리...
        public override void InitiaizeVM([CallerMemberName] string caller = "")
        {
            base.InitiaizeVM(caller);
        }
        #endregion //초기화 처리...

        #region 자료 조회 처리...
        public override async Task LoadAsync(object loadParam = null, [CallerMemberName] string caller = "")
        {
            // The base load runs first; then the dirty flag and its message list are cleared, so
            // each load starts with Apply disabled.
            await base.LoadAsync(loadParam, caller);

            //변경사항 초기화...
            IsDirtyMessageList = [];
            IsDirty = false;
            // Needed so the Apply button re-reads IsDirty; the ?. skips the call when the command
            // has never been created.
            _applyInterestSuyonggaCommand?.NotifyCanExecuteChanged();

            //LoadParams 에 따른 추가 초기화..
            if (loadParam is MonthlyCostLinkHistoryBySuyonggaQueryParameterDtoViewModel suyonggaTotalInfoQueryDtoViewModelEx)
            {
                // Only a MonthlyCostLinkHistoryBySuyonggaQueryParameterDtoViewModel is accepted;
                // its selected suyongga replaces the one in the local query panel.
                QueryParameterVM.SelectedSuyongga = suyonggaTotalInfoQueryDtoViewModelEx.SelectedSuyongga;

                //조회기준 정보 설정...
                if (suyonggaTotalInfoQueryDtoViewModelEx.QueryFilterVM.ExtraInfoDeliveryQueryFilterItem != null)
                {
                    // When the caller sent a range, four values are copied onto the panel's
                    // current filter item: StartDate, EndDate, StartYear and StartMonth. Without a
                    // range, the panel keeps its existing one.
                    var toFrom = QueryParameterVM.QueryFilterVM.CurrentQueryFilterItem;
                    toFrom.StartDate = suyonggaTotalInfoQueryDtoViewModelEx.QueryFilterVM.ExtraInfoDeliveryQueryFilterItem.StartDate;
                    toFrom.EndDate = suyonggaTotalInfoQueryDtoViewModelEx.QueryFilterVM.ExtraInfoDeliveryQueryFilterItem.EndDate;
                    toFrom.StartYear = suyonggaTotalInfoQueryDtoViewModelEx.QueryFilterVM.ExtraInfoDeliveryQueryFilterItem.StartYear;
                    toFrom.StartMonth = suyonggaTotalInfoQueryDtoViewModelEx.QueryFilterVM.ExtraInfoDeliveryQueryFilterItem.StartMonth;
                }

                //자료 조회...
                await QueryAsync(QueryParameterVM);
            }
            else
            {
                // Any other parameter, null included, is recorded in LogStr, and no query runs.
                // Messages accumulate with a dashed separator: an existing "A" plus a new "B"
                // becomes A, a line break, the dashes, another line break, then B.
                string inMsg = $"loadParam type mismatch: {loadParam}";
                LogStr = string.IsNullOrWhiteSpace(LogStr) ? inMsg : $"{LogStr}\r\n---------------\r\n{inMsg}";
            }

            //logStr 가 설정된 경우 Exception 처리...
            if (string.IsNullOrWhiteSpace(LogStr) == false)
            {
                // On the typed path, QueryAsync's finally block has already emptied LogStr, so
                // this alert reports only what the untyped path left behind.
                LogUtil.AddLog(LogStr, LogType.ERROR, LogSrcType.PC);
                DialogManager.Alert(Overlay, LogStr);
            }
        }
        public override async Task ReLoadAsync(object loadParam = null, [CallerMemberName] string caller = "")
        {
            // This passes the stored LoadParam, not the loadParam argument, so a reload triggered
            // by a message repeats the last load's parameters.
            await base.ReLoadAsync(LoadParam, caller);
        }
        #endregion //자료 조회 처리...

        #region 초기화 (Messaging 등록) 처리...
        /// <summary>
        /// Messaging 관련 추가 초기화 처리...
        /// </summary>
        public override void InitMessaging([CallerMemberName] string caller = "")
        {
            // The base registration runs first. MessagingService is then set to the shared
            // MessagingManager, which Dispose and the bookmark-delete path also use.
            base.InitMessaging(caller);

            //Messaging Center 추가 및 등록 Message 처리기 등록...
            MessagingService = MessagingManager.Instance;

            //자료 재조회 처리...
            MessagingService.RegisterMessage<DataReloadRequestMessageWithTarget<MenuType>>(
                this,
                async (recipient, message) =>
                {
                    // Only messages whose TargetList contains this menu trigger a reload; a null
                    // message is ignored.
                    if (message != null && message.TargetList.Contains(MenuType.수용가별종합정보_월과금연계이력))
                    {
                        LogUtil.AddLog($"recipient={recipient} / sender={message.Sender} / message={message} / ClassInstanceID={ClassInstanceID}", LogType.INFO, LogSrcType.PC);

                        //Reload...
                        await ReLoadAsync();
                    }
                });
        }
        #endregion //초기화 (Messaging 등록) 처리...

        #region 종료 처리...
        public override void Destroyed()
        {
            // Disposal runs before the base teardown, so grid handlers and the message
            // registration are released first.
            Dispose();
            base.Destroyed();
        }
        protected override void OnCloseRequested()
        {
            base.OnCloseRequested();
        }
        #endregion //종료 처리...

        #region Dispose...    
        protected override void Dispose(bool disposing)
        {
            // When disposedValue is already set, only base.Dispose runs.
            if (!disposedValue)
            {
                if (disposing)
                {
                    //Remove Message Handler...          
                    WeakEventManager<ItemsControlViewModel<MonthlyCostLinkHistoryBySuyonggaQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>, RunResultEventArgs>.RemoveHandler(SuyonggaTotalInfoListVM, "RunCompleted", RunCompleted);
                    // These handlers are removed before SuyonggaTotalInfoListVM is set to null
                    // below, because RemoveHandler needs the same source instance the handlers
                    // were added on.
                    WeakEventManager<ItemsControlViewModel<MonthlyCostLinkHistoryBySuyonggaQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>, EventArgs>.RemoveHandler(SuyonggaTotalInfoListVM, "ItemsLoaded", ItemsLoaded);
                    WeakEventManager<ItemsControlViewModel<MonthlyCostLinkHistoryBySuyonggaQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>, System.Collections.Specialized.NotifyCollectionChangedEventArgs>.RemoveHandler(SuyonggaTotalInfoListVM, "ItemCollectionChanged", ItemCollectionChanged);
                    WeakEventManager<ItemsControlViewModel<MonthlyCostLinkHistoryBySuyonggaQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>, ItemsControlViewModel<MonthlyCostLinkHistoryBySuyonggaQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>.ItemSelectionChangedEventArgs>.RemoveHandler(SuyonggaTotalInfoListVM, "ItemSelectionChanged", ItemSelectionChanged);
                    WeakEventManager<ItemsControlViewModel<MonthlyCostLinkHistoryBySuyonggaQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>, ItemsControlViewModel<MonthlyCostLinkHistoryBySuyonggaQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>.ItemSelectionChangedEventArgs>.RemoveHandler(SuyonggaTotalInfoListVM, "ItemCheckedChanged", ItemCheckedChanged);
                    WeakEventManager<ItemsControlViewModel<MonthlyCostLinkHistoryBySuyonggaQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>, ItemsControlViewModel<MonthlyCostLinkHistoryBySuyonggaQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>.CellSelectionChangedEventArgs>.RemoveHandler(SuyonggaTotalInfoListVM, "SelectedCellCollectionChanged", SelectedCellCollectionChanged);
                    WeakEventManager<ItemsControlViewModel<MonthlyCostLinkHistoryBySuyonggaQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>, ItemsControlViewModel<MonthlyCostLinkHistoryBySuyonggaQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>.CellDoubleClickEventArgs>.RemoveHandler(SuyonggaTotalInfoListVM, "CellDoubleClick", CellDoubleClick);
                    WeakEventManager<ItemsControlViewModel<MonthlyCostLinkHistoryBySuyonggaQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>, BookMarkStatusChangedEventArgs>.RemoveHandler(SuyonggaTotalInfoListVM, "BookMarkStatusChanged", BookMarkStatusChanged);

                    if (SuyonggaTotalInfoListVM != null)
                    {
                        // The grid is disposed and released here; after this, members that read
                        // SuyonggaTotalInfoListVM must not be called.
                        SuyonggaTotalInfoListVM.Dispose();
                        SuyonggaTotalInfoListVM = null;
                    }
                    if (QueryParameterVM != null)
                    {
                        QueryParameterVM = null;
                    }

                    //Unregister MessageHandler...(DataReloadRequestMessageWithTarget<MenuType>)
                    MessagingService.UnregisterAllMessages<DataReloadRequestMessageWithTarget<MenuType>>(this);
                }
            }
            // Runs whether or not disposing is true.
            base.Dispose(disposing);
        }
        #endregion //Dispose...    

        #region PageQueryAsync 함수, PageQueryDelegate 으로 등록됌 (@Virtualize Binding 은 PageLength 지정으로 하지 않음)...
        /// <summary>
        /// PageQueryDelegate 으로 등록됌 (@Virtualize Binding 은 PageLength 지정으로 하지 않음). Cache 는 별도 존재하지 않음
        /// </summary>
        /// <param name="loadParam"></param>
        /// <returns></returns>
        public async Task QueryAsync(object loadParam)
        {
            // Only a MonthlyCostLinkHistoryBySuyonggaQueryParameterDtoViewModel starts a query,
            // and the argument is only type-checked: the page request is always built from the
            // QueryParameterVM property. Anything else is appended to LogStr and alerted below.
            try
            {
                //Db Server 에 자료 조회 요청...
                if (loadParam is MonthlyCostLinkHistoryBySuyonggaQueryParameterDtoViewModel suyonggaTotalInfoQueryParameterViewModelEx)
                {
                    //Page 이동 실행... 
                    await RunActionInProgressAsync((progress) => RunCode(progress), MyRes.common_OnQuery);
                    // Runs inside the progress wrapper, which reports the begin and end strings
                    // around the page request.
                    async Task RunCode(IProgress<string> progress)
                    {
                        LogUtil.AddLog($" (ThreadId: {Thread.CurrentThread.ManagedThreadId} / IsBackground: {Thread.CurrentThread.IsBackground})", LogType.INFO, LogSrcType.PC);

                        //실행시작 메시지 출력...
                        progress?.Report(MyRes.common_Begin + "");

                        //CurrentPage Info 출력...
                        if (SuyonggaTotalInfoListVM != null)
                        {
                            var currPageIndex = SuyonggaTotalInfoListVM.CurrentPageIndex;
                            var totalPage = SuyonggaTotalInfoListVM.TotalPagesCount;
                            if (SuyonggaTotalInfoListVM.PageQueryDelegateParameter != null)
                            {
                                var param = SuyonggaTotalInfoListVM.PageQueryDelegateParameter;
                            }
                        }

                        //첫번째 Page 에서의 쿼리 파라미터가 없음 --> 첫번째 조회 페이지에서 Paginaton 처리 VM 에 Query 실행 로직에 필요한 쿼리 파라미터 객체를 저장
                        LastPageQueryParam = new PaginationQueryItemViewModel<MonthlyCostLinkHistoryBySuyonggaQueryParameterDtoViewModel>(PageMoveType.DesignatedPage, 0, 1, 100, QueryParameterVM)
                        {
                            AsAsync = false,
                        };
                        // LastPageQueryParam, created just above for each query with
                        // PageMoveType.DesignatedPage and AsAsync false, wraps QueryParameterVM.
                        // PageQueryCommand then runs on a thread-pool thread, and ItemsLoaded
                        // reacts once the page arrives.
                        await Task.Run(() =>
                        {
                            SuyonggaTotalInfoListVM.PageQueryCommand.Execute(LastPageQueryParam);
                        });

                        //실행완료 메시지 출력...
                        progress?.Report(MyRes.common_End + "");
                    }
                }
                else
                {
                    string inMsg = $"loadParam type mismatch: {loadParam}";
                    LogStr = string.IsNullOrWhiteSpace(LogStr) ? inMsg : $"{LogStr}\r\n---------------\r\n{inMsg}";
                }

                //logStr 가 설정된 경우 Exception 처리...
                if (string.IsNullOrWhiteSpace(LogStr) == false)
                {
                    // IsBusy is cleared here, in the catch, and in finally, so the busy state ends
                    // on every path.
                    IsBusy = false;
                    LogUtil.AddLog(LogStr, LogType.ERROR, LogSrcType.PC);
                    DialogManager.Alert(Overlay, LogStr);
                }
            }
            catch (Exception exp)
            {
                LogUtil.AddLog($"{exp.GetType()}\r\n{exp.Message}\r\n{exp.StackTrace}", LogType.ERROR, LogSrcType.PC);
                IsBusy = false;
            }
            finally
            {
                // Clearing LogStr after each query means a message is reported once: the block
                // above alerts it, and the next load starts empty.
                LogStr = "";
                IsBusy = false;
            }
        }
        #endregion //PageQueryAsync 함수, PageQueryDelegate 으로 등록됌 (@Virtualize Binding 은 PageLength 지정으로 하지 않음)...

        #region 누진구간별 사용량 꺽은선 차트 구성...
        /// <summary>
        /// Builds a fresh chart for the given rows: a DateTime X axis at the bottom, a numeric Y
        /// axis on the right named YData, and two line series that share the same X values and Y
        /// axis.
        /// </summary>
        public SeriesChartViewModel SeriesChartInit(IEnumerable<SelectableItemViewModel<SuyonggaTotalInfoDtoViewModel>> rowItem)
        {
            var seriesChartViewModel = new SeriesChartViewModel(this, SeriseChartDataType.USAGE_TREND_MONTH, SeriseChartToolTipType.USAGE_TAX, false);
            seriesChartViewModel.ChartTitle = "";
            seriesChartViewModel.ShowLegend = true;
            seriesChartViewModel.ShowCustomLegend = false;

            // Clearing first leaves only the axes added next on the new chart.
            seriesChartViewModel.ClearAxesX();
            seriesChartViewModel.ClearAxesY();

            seriesChartViewModel.AddXAxis(
                ChartAxisDataType.DateTime,
                ChartAxisType.X,
                ChartAxisAlignment.Bottom,
                Visibility.Visible,
                "XDataDateTime",
                "",
                "dd일",
                "dd일/HH시");
            seriesChartViewModel.AddYAxis(
                ChartAxisDataType.NumericDouble,
                ChartAxisType.Y,
                ChartAxisAlignment.Right,
                "YData",
                "",
                "###0",
                "HH시mm분ss초",
                Visibility.Visible,
                0d);

            try
            {
                //기준일 순으로 정렬...
                var orderedItems = rowItem.ToList().OrderBy(c => c.Payload.TaxMonthUsageLinkHistoryDetailItem.BaseDay);
                var xValues = orderedItems.Select(i => i.Payload.TaxMonthUsageLinkHistoryDetailItem.BaseDay);
                // Missing readings become NaN instead of null. For example, NowMeteringValue
                // values 5, null, 7 give 5, NaN, 7, so every X value keeps a matching Y entry.
                var chargedValues = orderedItems.Select(i => (double?)(i.Payload.TaxMonthUsageLinkHistoryDetailItem.NowMeteringValue ?? double.NaN));
                var usageValues = orderedItems.Select(i => (double?)(i.Payload.TaxMonthUsageLinkHistoryDetailItem.NowUsage ?? double.NaN));
                // One blank ToolTipMetadata per row, so the metadata count matches the point count
                // of each series.
                var metadata = orderedItems.Select(i => new ToolTipMetadata());

                // FindResource throws when a key is missing; the catch below then returns the
                // chart with whatever series were added before the failure.
                SolidColorBrush brush1 = (SolidColorBrush)App.Current.FindResource("ReceiveRateItemNormalBackgroundBrush"); //SolidColorBrush 으로 형변환되며 Iteam 이 아닌 key값이 적용되서 들어옴
                SolidColorBrush brush2 = (SolidColorBrush)App.Current.FindResource("MeterRateItemNormalBackgroundBrush"); //SolidColorBrush 으로 형변환되며 Iteam 이 아닌 key값이 적용되서 들어옴
                SolidColorBrush brush3 = (SolidColorBrush)App.Current.FindResource("CommunicationRateItemNormalBackgroundBrush"); //SolidColorBrush 으로 형변환되며 Iteam 이 아닌 key값이 적용되서 들어옴

                // The first series plots NowMeteringValue with brush1 and series key A; the second
                // plots NowUsage with brush2 and key B, both on the YData axis.
                seriesChartViewModel.InsertXyDataSeries<DateTime, double?>(
                    SeriesChartDataType.DateTimeDouble,
                    xValues,
                    chargedValues,
                    metadata,
                    ChartGraphType.Line,
                    brush1, brush1.Color,
                    "부과량",
                    "A",
                    "YData",
                    false);

                seriesChartViewModel.InsertXyDataSeries<DateTime, double?>(
                    SeriesChartDataType.DateTimeDouble,
                    xValues,
                    usageValues,
                    metadata,
                    ChartGraphType.Line,
                    brush2, brush2.Color,
                    "월사용량",
                    "B",
                    "YData",
                    false);

                return seriesChartViewModel;
            }
            catch (Exception exp)
            {
                LogUtil.AddLog($"{exp.GetType()}\r\n{exp.Message}\r\n{exp.StackTrace}", LogType.ERROR, LogSrcType.PC);
                // Returns the partly built chart rather than null, so the caller still receives a
                // chart object after a failure inside the try.
                return seriesChartViewModel;
            }
        }

        #endregion //누진구간별 사용량 꺽은선 차트 구성...

        #region Event Handlers...
        private void RunCompleted(object sender, RunResultEventArgs e)
        {
            string errLog = null;
            LogUtil.AddLog($"RunCompleted /  ThreadId={Thread.CurrentThread.ManagedThreadId} / IsBackground={Thread.CurrentThread.IsBackground}", LogType.INFO, LogSrcType.PC);
            var runResult = e.RunResult;
            // Only failures are reported: the reason is shown in an alert queued through
            // BeginInvoke, and success produces just the log line.
            if (runResult.IsSuccess == false)
            {
                errLog = runResult.Reason;

                this.BeginInvoke(() =>
                {
                    DialogManager.Alert(Overlay, errLog);
                });
            }
        }
        private void ItemsLoaded(object sender, EventArgs e)
        {
            LogUtil.AddLog($"ItemsLoaded / {SuyonggaTotalInfoListVM.SelectionMode} /  ThreadId={Thread.CurrentThread.ManagedThreadId} / IsBackground={Thread.CurrentThread.IsBackground}", LogType.INFO, LogSrcType.PC);

            if (SuyonggaTotalInfoListVM != null)
            {
                int itemCount = SuyonggaTotalInfoListVM.Items.Count();

                //Page 이동을 위한 LastPageQueryParam 갱신 
                if (SuyonggaTotalInfoListVM.PageQueryDelegateParameter != null)
                {
                    // Keeps LastPageQueryParam in step with the page the grid actually loaded,
                    // replacing the request that QueryAsync built.
                    LastPageQueryParam = SuyonggaTotalInfoListVM.PageQueryDelegateParameter;
                }

                //조회된 결과에 따른 수용가정보 준비...
                if (SuyonggaTotalInfoListVM.Items.IsNullOrEmpty() == false)
                {
                    var firstItem = SuyonggaTotalInfoListVM.RawItems.FirstOrDefault();

                    //준비 한 자료 확인용
                    var list1 = Enumerable.Empty<object>();
                    var cnt = SuyonggaTotalInfoListVM.Items.Count();

                    foreach (var info in SuyonggaTotalInfoListVM.Items)
                    {
                        var suyongga = info.Payload.SuyonggaInfo;
                        var meteringUnit = info.Payload.MeterUnitInfo;
                        var meteringResult = info.Payload.MeteringResultInfo;
                        if(meteringResult != null)
                        {
                            var mrList = meteringResult.MeteringResultItemList;
                            var mrCount = meteringResult.MeteringResultItemListCount;
                        }
                    }
                }

                //[수용가별 수용조회 요청] 에서 수용가별 검침결과 Query 의 필터링 기준이 변경되어 Model Data 가 추가된 경우에만 사용자가 변경된 정보를 확인 할 수 있도록 처리함  !!!
                //query 조회하여 넘어온 값 저장
                var attachData = SuyonggaTotalInfoListVM.AttachedData as MonthlyCostUsageAnalysisToggleFilterDtoViewModel;
                // A MonthlyCostUsageAnalysisToggleFilterDtoViewModel attached by the query
                // replaces the panel's ToggleFilterVM; other or missing attached data leaves it
                // unchanged.
                if (attachData != null)
                {
                    QueryParameterVM.ToggleFilterVM = attachData;
                }

                // 차트 그리기
                MonthlyCostLinkHistoryBySuyonggaChartVM = SeriesChartInit(SuyonggaTotalInfoListVM.Items);

                // After the chart is rebuilt from all grid items, PaginationInfo shows the loaded
                // count. With 12 items and no attached data, the trailing part interpolates null,
                // which adds nothing to the text.
                SuyonggaTotalInfoListVM.PaginationInfo = $"신규 데이터 로드: {itemCount}항목 / {(SuyonggaTotalInfoListVM.AttachedData != null ? "AttachedData" : null)} ";
            }
        }
        private void ItemCollectionChanged(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
        {
            var lcv = SuyonggaTotalInfoListVM.ItemCollectionView;
            if (lcv != null)
            {
                // Logs the view's total and the old and new item counts of the change; nothing is
                // logged when ItemCollectionView is null.
                LogUtil.AddLog($"ItemCollectionChanged / Total Count: {lcv.Count} / Action: {e.Action} / OldItems: {e.OldItems?.Count} / NewItems: {e.NewItems?.Count} / ThreadId={Thread.CurrentThread.ManagedThreadId} / IsBackground={Thread.CurrentThread.IsBackground}", LogType.INFO, LogSrcType.PC);

                //로딩 완료 후에 ListCollectionView 내부 아이템 (Item.Count) 이 Count 속성도 갱신됌...
                if (e.Action == System.Collections.Specialized.NotifyCollectionChangedAction.Remove)
                {
                    if (SuyonggaTotalInfoListVM.IsLoaded)
                    {
                    }
                }
            }
        }
        private void ItemSelectionChanged(object sender, ItemsControlViewModel<MonthlyCostLinkHistoryBySuyonggaQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>.ItemSelectionChangedEventArgs e)
        {
            LogUtil.AddLog($"ItemSelectionChanged / {SuyonggaTotalInfoListVM.SelectionMode} / {e.Items.Count()} / ThreadId={Thread.CurrentThread.ManagedThreadId} / IsBackground={Thread.CurrentThread.IsBackground}", LogType.INFO, LogSrcType.PC);

            // Uses the first item of the event; an empty selection leaves SelectedSuyongga and
            // PaginationInfo as they were. Otherwise, PaginationInfo becomes the title and
            // MeterManId joined by a slash.
            var selectedItem = e.Items.FirstOrDefault();
            if (selectedItem != null)
            {
                SuyonggaTotalInfoListVM.PaginationInfo = $"{selectedItem.Payload.SuyonggaInfo.SuyonggaTitle}/{selectedItem.Payload.SuyonggaInfo.MeterManId}";
                SelectedSuyongga = selectedItem.Payload;
            }
        }
        private void ItemCheckedChanged(object sender, ItemsControlViewModel<MonthlyCostLinkHistoryBySuyonggaQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>.ItemSelectionChangedEventArgs e)
        {
            LogUtil.AddLog($"ItemCheckedChanged / {e.Items.Count()} / ManagedThreadId={Thread.CurrentThread.ManagedThreadId}  / IsBackground={Thread.CurrentThread.IsBackground}", LogType.INFO, LogSrcType.PC);

            var selectedItem = e.Items.FirstOrDefault();

            // PaginationInfo lists the titles of all checked rows through AggregatedPrint,
            // regardless of which row's check state changed.
            SuyonggaTotalInfoListVM.PaginationInfo = SuyonggaTotalInfoListVM.CheckedItems.Select(i => i.Payload.SuyonggaInfo.SuyonggaTitle).AggregatedPrint();
        }
        private void SelectedCellCollectionChanged(object sender, ItemsControlViewModel<MonthlyCostLinkHistoryBySuyonggaQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>.CellSelectionChangedEventArgs e)
        {
            LogUtil.AddLog($"SelectedCellCollectionChanged / {SuyonggaTotalInfoListVM.SelectionMode} / {SuyonggaTotalInfoListVM.SelectionUnit} / {e.Cells.Count()} / ThreadId={Thread.CurrentThread.ManagedThreadId} / IsBackground={Thread.CurrentThread.IsBackground}", LogType.INFO, LogSrcType.PC);

            int displayIndex = -1;
            bool isFrozen = false;
            string displanName = null;
            SelectableItemViewModel<SuyonggaTotalInfoDtoViewModel> rowItem = null;
            var dataGridCellInfo = SuyonggaTotalInfoListVM.CurrentCell;
            // Column details are read only from a valid current cell; a column without a header is
            // logged as TemplateCol.
            if (dataGridCellInfo.IsValid)
            {
                var dataGridColumn = dataGridCellInfo.Column;
                rowItem = dataGridCellInfo.Item as SelectableItemViewModel<SuyonggaTotalInfoDtoViewModel>;
                isFrozen = dataGridColumn.IsFrozen;
                displayIndex = dataGridColumn.DisplayIndex;
                displanName = dataGridColumn.Header?.ToString() ?? "TemplateCol";

                LogUtil.AddLog($"Selected DataGridCell:  displayIndex={displayIndex} / displanName={displanName} / isFrozen={isFrozen}", LogType.INFO, LogSrcType.PC);
            }

            // In cell selection mode, the selected suyongga follows the current cell's row. It
            // becomes null when the cell is invalid or its item is not a SelectableItemViewModel
            // of this row type.
            if (SuyonggaTotalInfoListVM.SelectionUnit == DataGridSelectionUnit.Cell)
            {
                SelectedSuyongga = rowItem?.Payload;
            }
        }
        private async void CellDoubleClick(object sender, ItemsControlViewModel<MonthlyCostLinkHistoryBySuyonggaQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>.CellDoubleClickEventArgs e)
        {
            LogUtil.AddLog($"CellDoubleClick / {SuyonggaTotalInfoListVM.SelectionMode} / {SuyonggaTotalInfoListVM.SelectionUnit} / {e.Cells.Count()} / ThreadId={Thread.CurrentThread.ManagedThreadId} / IsBackground={Thread.CurrentThread.IsBackground}", LogType.INFO, LogSrcType.PC);

            // The event's RowItem feeds the final log, while the first cell supplies the column
            // whose details are logged.
            var rowItem = e.RowItem;
            var dataGridCellInfo = e.Cells.FirstOrDefault();
            var isValid = dataGridCellInfo.IsValid;
            var dataGridColumn = dataGridCellInfo.Column;
            var rowItem2 = dataGridCellInfo.Item;
            var isFrozen = dataGridColumn.IsFrozen;
            var displayIndex = dataGridColumn.DisplayIndex;
            var displanName = dataGridColumn.Header ?? "TemplateCol";

            LogUtil.AddLog($"Selected Cell By DoubleClick:  displayIndex={displayIndex} / displanName={displanName} / isFrozen={isFrozen}", LogType.INFO, LogSrcType.PC);

            {
                MeteringResultItemDtoViewModel meteringResultItemDto = default;
                // Only DataGridBindingTemplateColumn columns marked as dynamically generated are
                // inspected. For those, the binding expression's target control, when it is a
                // FrameworkElement, has its DataContext tried as a MeteringResultItemDtoViewModel.
                if (dataGridColumn is DataGridBindingTemplateColumn dataGridBindingTemplateColumn)
                {
                    if (AttachedProperties.GetIsDynamicallyGenerated(dataGridBindingTemplateColumn))
                    {
                        //중단: 동적생성컬럼들만 처리...
                        LogUtil.AddLog($"동적생성컬럼: {displanName}", LogType.INFO, LogSrcType.PC);

                        //측정값 접근...
                        var bindingPath = dataGridBindingTemplateColumn.BindingPath;
                        var bindingExp = dataGridBindingTemplateColumn.BindingExp;
                        {
                            if (bindingExp is BindingExpression bindingExp1 && bindingExp1 != null)
                            {
                                var target = bindingExp1.Target;
                                var dataItem = bindingExp1.DataItem;
                                var resolvedSource = bindingExp1.ResolvedSource;
                                var resolvedSourcePropertyName = bindingExp1.ResolvedSourcePropertyName;

                                //dataGridTaxMonthUsageLinkHistoryColumn의 DataGridCell 컨트롤 DataContext 접근...
                                if (target is FrameworkElement targetControl)
                                {
                                    meteringResultItemDto = targetControl.DataContext as MeteringResultItemDtoViewModel;
                                    if (meteringResultItemDto != null)
                                    {
                                        var dt = meteringResultItemDto.MeteringDateTime;
                                    }
                                }
                            }
                        }
                    }
                }
            }

            //Selected row Item 접근...
            if (rowItem != null)
            {
                LogUtil.AddLog($"Selected RowItem By DoubleClick:  SuyName={rowItem?.SuyonggaInfo.SuyName}", LogType.INFO, LogSrcType.PC);
            }
        }

        private void BookMarkStatusChanged(object sender, BookMarkStatusChangedEventArgs e)
        {
            // This reads the grid's current SelectedItem, not the row carried by the event. It
            // is null when no row is selected and is used only for logging.
            var suyonggaInfo = this.SuyonggaTotalInfoListVM.SelectedItem?.Payload;
            var assignBookmarkGroup = e.AssignBookmarkGroup;

            LogUtil.AddLog($"BookMarkStatusChanged:  IsBookmarked={suyonggaInfo?.SuyonggaInfo.IsBookmarked} / BookMarkStat={suyonggaInfo?.SuyonggaInfo.BookMarkStat} / e.BookMarkStat={e.BookMarkStat} / e.AssignBookmarkGroup={assignBookmarkGroup} / ThreadId={Thread.CurrentThread.ManagedThreadId} / IsBackground={Thread.CurrentThread.IsBackground}",
                LogType.INFO, LogSrcType.PC);

            // Flags are compared for exact equality, not with HasFlag. A row counts only when its
            // whole BookMarkStat equals NO | INTERIM_ADD or YES | INTERIM_REMOVE, so any extra bit
            // excludes it.
            IsDirty = SuyonggaTotalInfoListVM.RawItems.Any(i =>
                    i.SuyonggaInfo.BookMarkStat == (BookMarkStatus.NO | BookMarkStatus.INTERIM_ADD)
                    || i.SuyonggaInfo.BookMarkStat == (BookMarkStatus.YES | BookMarkStatus.INTERIM_REMOVE));
            if (IsDirty)
            {
                //수용가 관심그룹 BookMark 로컬 목록에서 수정된 항목을 선출하여 서버로 저장 요청...
                var countAll = SuyonggaTotalInfoListVM.RawItems.Count(i =>
                    i.SuyonggaInfo.BookMarkStat == (BookMarkStatus.NO | BookMarkStatus.INTERIM_ADD)
                    || i.SuyonggaInfo.BookMarkStat == (BookMarkStatus.YES | BookMarkStatus.INTERIM_REMOVE));
                // The add list is assigned before the remove list, because the remove setter reads
                // ShowBookMarkGroupPopup, which the add setter updates.
                SuyonggaInfoListToBookmarkAdd = SuyonggaTotalInfoListVM.RawItems.Where(i => i.SuyonggaInfo.BookMarkStat == (BookMarkStatus.NO | BookMarkStatus.INTERIM_ADD));
                var countAdd = SuyonggaInfoListToBookmarkAdd.Count();
                SuyonggaInfoListToBookmarkRemove = SuyonggaTotalInfoListVM.RawItems.Where(i => i.SuyonggaInfo.BookMarkStat == (BookMarkStatus.YES | BookMarkStatus.INTERIM_REMOVE));
                var countRemove = SuyonggaInfoListToBookmarkRemove.Count();

                //수용가 관심그룹 수정사항 적용메시지 갱신 및 수용가목록 화면 BookMark 컨트롤의 IsChecked="{Binding IsBookmarked}" 처리를 위한 Transaction 로 Try 처리...
                List<string> applyList = [];

                //수용가 관심그룹 수정사항이 있는 경우...
                string context = $"- {MyRes.common_InterestGroup}";

                string titile;
                string addCntTitile = null;
                string removeCntTitile = null;
                {
                    // The summary is the interest-group label followed by parenthesised counts,
                    // with zero parts omitted. Two adds and one removal give All 3, Add 2 and
                    // Delete 1; two adds and no removals drop the Delete part.
                    titile = $"{MyRes.common_All}: {countAll}";
                    if (countAdd > 0)
                    {
                        addCntTitile = $" / {MyRes.common_Add}: {countAdd}";
                    }
                    if (countRemove > 0)
                    {
                        removeCntTitile = $" / {MyRes.common_Delete}: {countRemove}";
                    }
                }
                context += $"({titile}{addCntTitile}{removeCntTitile})";
                applyList.Add(context);

                // The dirty message list is replaced by this single summary line.
                IsDirtyMessageList = applyList;
            }
            //수용가 관심그룹 수정사항이 없는 경우...
            else
            {
                // With no pending edits, only the message list is emptied. The add and remove
                // lists and their flags keep their last values, but Apply stays disabled because
                // IsDirty is false.
                IsDirtyMessageList = [];
            }

            // Re-queries CanApplyInterestSuyongga so the Apply button follows the new IsDirty
            // value.
            _applyInterestSuyonggaCommand?.NotifyCanExecuteChanged();
        }
        #endregion //Event Handlers...
    }
}
