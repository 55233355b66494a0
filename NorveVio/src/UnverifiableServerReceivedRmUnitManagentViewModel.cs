/*
 * A dialog view model for remote units whose server-received data could not be verified. The
 * constructor builds the query parameters, the side panel, the detail and analysis child view
 * models, and a paged list whose PageQueryDelegate points at MainVM's query. QueryAsync loads page
 * 1 into that list, and the list's events come back through weak handlers. Selecting a row can
 * start DetailQueryAsync, picking a detail entry runs RcvDataQueryAsync for the analysis, and the
 * commands export either the list or that analysis to Excel. The query methods share IsBusy and
 * LogStr, and each clears them in its finally block.
 */
using LanvoRix;
using FensaTia;
using FensaTia.Localization;
using MelvaNex;
using PellaRen;
using ObvoTo;
using DorleZo;
using NorveVio.Localization;
using CommunityToolkit.Mvvm.Input;
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Data;
using System.Data.SqlTypes;
using System.Linq;
using System.Net.Http;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Threading.Tasks;
using System.Web;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;

namespace NorveVio
{
    /// <summary>
    /// The screen's state is the current query filter, the loaded list, the selected unit with its
    /// title, the detail result and the analysis result. The query methods replace these and the
    /// bound views read them.
    /// </summary>
    public class UnverifiableServerReceivedRmUnitManagentViewModel : DialogViewModel
    {
        #region [Property]

        /// <summary>
        /// 메인화면의 ViewModelMain
        /// </summary>
        public ViewModelMain MainVM { get; init; }

        /// <summary>
        /// 사용자 정보
        /// </summary>
        public UserItemInfo UserInfo { get; set; }

        /// <summary>
        /// 화면 구분 설정 사항
        /// </summary>
        public SettingByMenu MenuSetting { get; set; }

        /// <summary>
        /// 조회조건
        /// </summary>
        private UnverifiableServerReceivedRmUnitManagentQueryParameterDtoViewModel _queryParameterVM;
        /// <summary>
        /// The filter object the paged queries read. QueryAsync and the full Excel export both
        /// build their page requests from this instance, so editing it changes what the next query
        /// or full export fetches.
        /// </summary>
        public UnverifiableServerReceivedRmUnitManagentQueryParameterDtoViewModel QueryParameterVM
        {
            get { return _queryParameterVM; }
            set
            {
                SetProperty(ref _queryParameterVM, value);
            }
        }

        /// <summary>
        /// Holds a SubPanelSuyonggaInfoViewModel created in the constructor. The declared type is
        /// the base type, so code that needs the subtype must cast.
        /// </summary>
        private SubPanelViewModel _subPanelVM;
        public SubPanelViewModel SubPanelVM
        {
            get { return _subPanelVM; }
            set { SetProperty(ref _subPanelVM, value); }
        }

        /// <summary>
        /// Title shown for the selected unit's device logger key. "-----" is the placeholder used
        /// when nothing is selected or the key is empty.
        /// </summary>
        private string _remoteUnitUniqueIdTitle = "-----";
        public string RemoteUnitUniqueIdTitle
        {
            get { return _remoteUnitUniqueIdTitle; }
            set
            {
                SetProperty(ref _remoteUnitUniqueIdTitle, value);
            }
        }

        /// <summary>
        /// 통신 이력 정보 항목들
        /// </summary>
        private ItemsControlViewModel<UnverifiableServerReceivedRmUnitManagentQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel> _SuyonggaTotalInfoListVM;
        /// <summary>
        /// The paged list of customer rows. Its page queries go through
        /// MainVM.DataQueryUnverifiableServerReceivedRmUnitManagent, and its events are routed to
        /// the handlers at the end of this class.
        /// </summary>
        public ItemsControlViewModel<UnverifiableServerReceivedRmUnitManagentQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel> SuyonggaTotalInfoListVM
        {
            get { return _SuyonggaTotalInfoListVM; }
            set { SetProperty(ref _SuyonggaTotalInfoListVM, value); }
        }

        /// <summary>
        /// 선택된 검증불가 수신 단말
        /// </summary>
        private SuyonggaTotalInfoDtoViewModel _selectedRmUnit;
        public SuyonggaTotalInfoDtoViewModel SelectedRmUnit
        {
            get { return _selectedRmUnit; }
            set
            {
                // SetProperty returns true only when the reference actually changes, so the title
                // is recomputed only on a real selection change.
                if (SetProperty(ref _selectedRmUnit, value))
                {
                    // The null-conditional chain treats a null selection, a null receive-data view
                    // model and a null or empty key alike, and shows the placeholder in all three
                    // cases.
                    if (string.IsNullOrEmpty(_selectedRmUnit?.RemoteUnitUnidentifiedReceiveDataDtoVM?.DeviceLoggerKey))
                    {
                        RemoteUnitUniqueIdTitle = "-----";
                    }
                    else
                    {
                        RemoteUnitUniqueIdTitle = _selectedRmUnit.RemoteUnitUnidentifiedReceiveDataDtoVM.DeviceLoggerKey;
                    }
                }

            }
        }

        /// <summary>
        /// 스위치 버튼이 문제가 되어 브라우저 오류 발생
        ///   - UI 수정 후 원래 값으로 보낸다.(훌륭한 해결책)
        /// </summary>
        private bool _hasSingleSuyongga = false;
        public bool HasSingleSuyongga
        {
            get
            {
                // The value is recomputed from the list's current item count on every read, so the
                // backing field only holds the last result read. Binding refreshes depend on
                // someone raising a change notification for this property, because the getter
                // itself raises none.
                _hasSingleSuyongga = SuyonggaTotalInfoListVM.Items.Count == 1;
                return _hasSingleSuyongga;
            }
        }

        /// <summary>
        /// 수용가 수량 체크
        /// </summary>
        public bool HasNoSuyongga
        {
            get
            {
                // An empty list gives true, because the count cannot be negative.
                return SuyonggaTotalInfoListVM.Items.Count <= 0;
            }
        }

        /// <summary>
        /// 확장된 페이지 이동 요청
        /// </summary>
        private PaginationQueryItemViewModel<UnverifiableServerReceivedRmUnitManagentQueryParameterDtoViewModel> _lastPageQueryParam;
        /// <summary>
        /// The last page request issued by QueryAsync, always page 1 with 100 rows. The full Excel
        /// export builds its own requests and leaves this value untouched.
        /// </summary>
        public PaginationQueryItemViewModel<UnverifiableServerReceivedRmUnitManagentQueryParameterDtoViewModel> LastPageQueryParam
        {
            get { return _lastPageQueryParam; }
            set
            {
                SetProperty(ref _lastPageQueryParam, value);
            }
        }

        private UnverifiableServerReceivedDataDtoViewModel _unverifiableServerReceivedDataDtoVM;
        /// <summary>
        /// The received detail history for the selected unit. DetailQueryAsync replaces it with the
        /// server result, or with an empty instance on failure.
        /// </summary>
        public UnverifiableServerReceivedDataDtoViewModel UnverifiableServerReceivedDataDtoVM
        {
            get { return _unverifiableServerReceivedDataDtoVM; }
            set
            {
                SetProperty(ref _unverifiableServerReceivedDataDtoVM, value);
            }
        }
        private UnidentifiedRmUnitRcvTotalDataDtoViewModel _unidentifiedRmUnitRcvTotalDataDtoVM;
        /// <summary>
        /// The analysis of one received entry, whose ParseResult.ParseItemList feeds the analysis
        /// export. RcvDataQueryAsync replaces it, and DetailQueryAsync resets it when the detail
        /// list comes back empty.
        /// </summary>
        public UnidentifiedRmUnitRcvTotalDataDtoViewModel UnidentifiedRmUnitRcvTotalDataDtoVM
        {
            get { return _unidentifiedRmUnitRcvTotalDataDtoVM; }
            set
            {
                SetProperty(ref _unidentifiedRmUnitRcvTotalDataDtoVM, value);
            }
        }

        private List<Dictionary<string, string>> _dics = new List<Dictionary<string, string>>();
        /// <summary>
        /// Rows collected for the list export, one dictionary of column name to cell text per row.
        /// OnExcelExport replaces it with a new list at the start of each export, so rows from an
        /// earlier export are never carried over.
        /// </summary>
        public List<Dictionary<string, string>> dics
        {
            get { return _dics; }
            set
            {
                SetProperty(ref _dics, value);
            }
        }
        #endregion [Property]

        #region [Constructor]
        public UnverifiableServerReceivedRmUnitManagentViewModel(ViewModelBase? parentViewModel = null)
            : base(parentViewModel)
        {
            // A label identifying this view model instance; its use is left to the base class.
            WhoAmI = "확인불가 서버수신 단말관리 VM";

            // MainVM comes from the shared singleton, so the user info, the query delegates and
            // SettingByMenuDict are shared with the rest of the application.
            MainVM = ViewModelMain.Instance;
            UserInfo = MainVM.AppConfig.UserInfo;

            // The query parameters and the two result view models receive this instance as their
            // parent.
            QueryParameterVM = new UnverifiableServerReceivedRmUnitManagentQueryParameterDtoViewModel(this);
            UnverifiableServerReceivedDataDtoVM = new UnverifiableServerReceivedDataDtoViewModel(this);
            UnidentifiedRmUnitRcvTotalDataDtoVM = new UnidentifiedRmUnitRcvTotalDataDtoViewModel(this);

            // The side panel starts hidden, with its toggle visible and a fixed 900 scroll-area
            // height, and it is built from the main view model's CustomerSite.
            SubPanelVM = new SubPanelSuyonggaInfoViewModel(MainVM.CustomerSite, this)
            {
                SubPanelTabItemScrollableAreaHeight = 900,
                IsSubPanelOn = false,
                IsSubPanelToggleVisible = true,
            };

            // The backing field is still null at this point in construction, so this block runs
            // for every new instance.
            if (SuyonggaTotalInfoListVM == null)
            {
                // The list is parented to the constructor's parentViewModel argument rather than
                // to this instance.
                SuyonggaTotalInfoListVM = new ItemsControlViewModel<UnverifiableServerReceivedRmUnitManagentQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>(parentViewModel)
                {
                    IsTitleVisible = false,
                    PageQueryDelegate = MainVM.DataQueryUnverifiableServerReceivedRmUnitManagent
                };

                // A null item is kept. An empty or whitespace keyword also keeps every row, and
                // any other keyword reaches the final return with result still true.
                SuyonggaTotalInfoListVM.Filter = new Predicate<SuyonggaTotalInfoDtoViewModel>(obj =>
                {
                    if (obj == null) return true;
                    bool result = true;

                    string keyWord = SuyonggaTotalInfoListVM.SearchKeyword;
                    if (string.IsNullOrWhiteSpace(keyWord)) return true;

                    keyWord = keyWord.ToLower();
                    return result;
                });
                // LoadAsync is not awaited, so InitiaizeVM on the list runs right after the load
                // starts, possibly before it finishes.
                SuyonggaTotalInfoListVM.LoadAsync();
                SuyonggaTotalInfoListVM.InitiaizeVM();

                // Event Handler 추가
                WeakEventManager<ItemsControlViewModel<UnverifiableServerReceivedRmUnitManagentQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>, RunResultEventArgs>.AddHandler(SuyonggaTotalInfoListVM, "RunCompleted", RunCompleted);
                // All eight list events are subscribed through WeakEventManager, so the list holds
                // no strong reference to this view model. Dispose(bool) removes the same eight
                // pairs of event name and handler, so a new event added here must also be removed
                // there.
                WeakEventManager<ItemsControlViewModel<UnverifiableServerReceivedRmUnitManagentQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>, EventArgs>.AddHandler(SuyonggaTotalInfoListVM, "ItemsLoaded", ItemsLoaded);
                WeakEventManager<ItemsControlViewModel<UnverifiableServerReceivedRmUnitManagentQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>, NotifyCollectionChangedEventArgs>.AddHandler(SuyonggaTotalInfoListVM, "ItemCollectionChanged", ItemCollectionChanged);
                WeakEventManager<ItemsControlViewModel<UnverifiableServerReceivedRmUnitManagentQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>, ItemsControlViewModel<UnverifiableServerReceivedRmUnitManagentQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>.ItemSelectionChangedEventArgs>.AddHandler(SuyonggaTotalInfoListVM, "ItemSelectionChanged", ItemSelectionChanged);
                WeakEventManager<ItemsControlViewModel<UnverifiableServerReceivedRmUnitManagentQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>, ItemsControlViewModel<UnverifiableServerReceivedRmUnitManagentQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>.ItemSelectionChangedEventArgs>.AddHandler(SuyonggaTotalInfoListVM, "ItemCheckedChanged", ItemCheckedChanged);
                WeakEventManager<ItemsControlViewModel<UnverifiableServerReceivedRmUnitManagentQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>, ItemsControlViewModel<UnverifiableServerReceivedRmUnitManagentQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>.CellSelectionChangedEventArgs>.AddHandler(SuyonggaTotalInfoListVM, "SelectedCellCollectionChanged", SelectedCellCollectionChanged);
                WeakEventManager<ItemsControlViewModel<UnverifiableServerReceivedRmUnitManagentQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>, ItemsControlViewModel<UnverifiableServerReceivedRmUnitManagentQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>.CellDoubleClickEventArgs>.AddHandler(SuyonggaTotalInfoListVM, "CellDoubleClick", CellDoubleClick);
                WeakEventManager<ItemsControlViewModel<UnverifiableServerReceivedRmUnitManagentQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>, BookMarkStatusChangedEventArgs>.AddHandler(SuyonggaTotalInfoListVM, "BookMarkStatusChanged", BookMarkStatusChanged);

                // Takes over whatever the list already has selected; with no selected item this
                // sets null and the title stays at the placeholder.
                SelectedRmUnit = SuyonggaTotalInfoListVM.SelectedItem?.Payload;
            }

            // Creates the shared per-menu settings dictionary on first use, because other screens
            // may read it through the same MainVM.
            if (MainVM.SettingByMenuDict == null)
            {
                MainVM.SettingByMenuDict = new Dictionary<MenuType, SettingByMenu>();
            }
        }
        #endregion [Constructor]

        #region [Command]
        private RelayCommand<object> _excelExportCommand;
        /// <summary>
        /// The command object is created on first access and then reused, and the can-execute
        /// callback always returns true.
        /// </summary>
        public ICommand ExcelExportCommand => _excelExportCommand ?? (_excelExportCommand = new RelayCommand<object>(OnExcelExport, CanExcelExport));
        private bool CanExcelExport(object obj) => true;
        /// <summary>
        /// async void, so exceptions must be caught here. The catch logs them, and the finally
        /// clears IsBusy on every exit, including the early returns.
        /// </summary>
        private async void OnExcelExport(object? obj)
        {
            try
            {
                if (!CanExcelExport(obj)) return;

                // Only the rows currently loaded are checked, so an unloaded list blocks even the
                // full export, which would fetch from the server.
                if (SuyonggaTotalInfoListVM.Items.Count == 0)
                {
                    (ParentViewModel as IOverlay).ToastAsync("조회된 이력정보가 없습니다.", NotiLevel.URGENT);
                    return;
                }

                LogUtil.AddLog($"{FensaTia.Localization.Res.common_Excel} 내보내기: obj={obj}");

                // dics is reset before the dialog, so a cancelled export also leaves it empty.
                dics = new List<Dictionary<string, string>>();
                {
                    // IsBusy is raised before the dialog and stays set until the finally block,
                    // even when the user cancels.
                    IsBusy = true;
                    // The three labels map to dialog results. "현재" comes back as OK and exports
                    // only the rows already loaded. "전체" comes back as Apply and starts the full
                    // export that queries every page from the server; "취소" matches neither.
                    DialogReturnType? dialogReturnType = DialogManager.ConfirmAlt(Overlay, NorveVio.Localization.Res.app_ExcelExportTypeQuestion, null, false, false, false, new List<string> { "현재", "전체", "취소" });
                    if (dialogReturnType == DialogReturnType.OK)
                    {
                        // A null or empty path means the save dialog was cancelled, and the method
                        // returns without writing a file.
                        string? filepath = UtilExcel.OpenExcelSaveDialog($"관리필요단말기현황_확인불가서버수신단말관리_현재");
                        if (string.IsNullOrEmpty(filepath)) return;

                        // The current-page export runs inside the parent's progress overlay. Its
                        // Begin and End reports bracket the conversion and the write.
                        await (ParentViewModel as IOverlay).RunActionInProgressAsync(async progress =>
                        {
                            LogUtil.AddLog($"RunActionInProgressAsync:  (ThreadId: {Thread.CurrentThread.ManagedThreadId} / IsBackground: {Thread.CurrentThread.IsBackground})");
                            progress?.Report(FensaTia.Localization.Res.common_Excel + ": " + FensaTia.Localization.Res.common_Begin);
                            // The row conversion runs on a pool thread. The awaited Task.Run
                            // finishes before the DataTable is built, so dics is never touched by
                            // two threads at once.
                            await Task.Run(() =>
                            {
                                foreach (var c in SuyonggaTotalInfoListVM.Items.Select(c => c.Payload))
                                {
                                    Dictionary<string, string> data = new();
                                    ExcelConvertManager.FixColumnAdd(MenuType.관리필요단말기현황_확인불가_서버수신_단말관리, data, c, null);
                                    dics.Add(data);
                                }
                            }); // for async
                            // The columns come from the keys that FixColumnAdd wrote for this menu
                            // type, and PagingExcelExport writes the table to the chosen path.
                            DataTable dataTable = UtilExcel.ConvertToDataTable(dics);
                            UtilExcel.PagingExcelExport(filepath, $"관리필요단말기현황_확인불가서버수신단말관리", null, dataTable, true, false, false);
                            progress?.Report(FensaTia.Localization.Res.common_Excel + ": " + FensaTia.Localization.Res.common_End);
                        });
                    }
                    else if (dialogReturnType == DialogReturnType.APPLY)
                    {
                        // The full export needs its own file name and is cancelled the same way
                        // when no path is chosen.
                        string? filepath = UtilExcel.OpenExcelSaveDialog($"관리필요단말기현황_확인불가서버수신단말관리_전체");
                        if (string.IsNullOrEmpty(filepath)) return;

                        await (ParentViewModel as IOverlay).RunActionInProgressAsync(async progress =>
                        {
                            LogUtil.AddLog($"RunActionInProgressAsync:  (ThreadId: {Thread.CurrentThread.ManagedThreadId} / IsBackground: {Thread.CurrentThread.IsBackground})");
                            progress?.Report(FensaTia.Localization.Res.common_Begin ?? "");

                            // Worked example: a TotalItemsCount of 1234 gives 1234 / 500 = 2.468,
                            // and Ceiling makes that 3 pages, queried as 1, 2 and 3. A total of 0
                            // gives 0 pages, so the loop does not run and an empty table is
                            // written. The division is done in double so the fraction survives
                            // until Ceiling.
                            double total = SuyonggaTotalInfoListVM.TotalItemsCount;
                            int totalpage = (int)(Math.Ceiling(total / 500));
                            var range = Enumerable.Range(1, totalpage);
                            foreach (int a in range)
                            {
                                // Each request asks for page a with 500 rows, using the same
                                // filter as the screen, and AsAsync is set for these requests.
                                PaginationQueryItemViewModel<UnverifiableServerReceivedRmUnitManagentQueryParameterDtoViewModel> param = new(PageMoveType.InitPage, 0, a, 500, QueryParameterVM)
                                {
                                    AsAsync = true // for Async
                                };
                                progress?.Report($"엑셀 출력자료 조회중 {a}/{totalpage}");
                                // The pages are fetched one at a time, in order, so the rows in
                                // dics follow server page order.
                                DataQueryResult<PaginationQueryResultItemViewModel<SuyonggaTotalInfoDtoViewModel>> queryResult = await MainVM.DataQueryUnverifiableServerReceivedRmUnitManagent(param);
                                // A page whose query fails stops the export with an alert, and no
                                // file is written.
                                if (!queryResult.QueryResult.IsSuccess)
                                {
                                    string errLog = $"{queryResult.ErrorLog}\r\n- {queryResult.QueryResult.ResultCode}({FensaTia.Localization.Res.common_ErrorCode}: {queryResult.QueryResult.ResultErrorCodeDisplay})\r\n- {queryResult.QueryResult.Reason}";
                                    LogUtil.AddLog(errLog, LogType.ERROR);
                                    // The alert is marshalled through BeginInvoke because this
                                    // code may be running off the UI thread inside the progress
                                    // action.
                                    BeginInvoke(() => DialogManager.Alert(Overlay, $"엑셀 출력자료 조회 실패 {a}/{totalpage}\r\n{errLog}"));
                                    return;
                                }
                                if (queryResult.QueryResult.IsSuccess)
                                {
                                    var result = queryResult.ResultData.Items;
                                    LogUtil.AddLog("End Excel Export 서버조회종료 / 가공시작: " + DateTime.Now.ToString("HH:mm:ss") + ")");
                                    // An empty page adds no rows, but the loop still moves on to
                                    // the next page.
                                    if (!result.IsNullOrEmpty())
                                    {
                                        await Task.Run(() =>
                                        {
                                            foreach (var c in result)
                                            {
                                                Dictionary<string, string> data = new();
                                                ExcelConvertManager.FixColumnAdd(MenuType.관리필요단말기현황_확인불가_서버수신_단말관리, data, c, null);
                                                dics.Add(data);
                                            }
                                        }); // for async
                                    }
                                }
                                // A short pause of 100 ms between page requests.
                                await Task.Delay(100);
                            }
                            progress?.Report("엑셀파일로 저장중...");
                            await Task.Delay(10);

                            // The collected rows are converted to a DataTable asynchronously and
                            // written in one call by AllRowExcelExport, not by the paging writer
                            // used for the current-page export.
                            await UtilExcel.AllRowExcelExport(await UtilExcel.ConvertToDataTableAsync(dics), filepath, $"관리필요단말기현황_확인불가서버수신단말관리", null);
                        });
                    }
                }
            }
            catch (Exception ex)
            {
                // Exceptions are only logged, and the user sees no dialog for them.
                LogUtil.AddLog($"{ex.GetType().ToString()}\r\n{ex.Message}\r\n{ex.StackTrace}");
            }
            finally
            {
                IsBusy = false;
            }
        }

        private RelayCommand<object> _queryCommand;
        public ICommand QueryCommand => _queryCommand ?? (_queryCommand = new RelayCommand<object>(OnQuery, CanQuery));
        private bool CanQuery(object obj) => true;
        /// <summary>
        /// async void, like the other command handlers; QueryAsync has its own catch, and this one
        /// covers anything thrown before it.
        /// </summary>
        private async void OnQuery(object? obj)
        {
            try
            {
                if (!CanQuery(obj)) return;
                LogUtil.AddLog($"조회: obj={obj}");

                // Passes the shared QueryParameterVM, which is the only argument type QueryAsync
                // accepts for running a query.
                await QueryAsync(QueryParameterVM);
            }
            catch (Exception ex)
            {
                LogUtil.AddLog($"{ex.GetType().ToString()}\r\n{ex.Message}\r\n{ex.StackTrace}");
            }
        }

        private RelayCommand<object> _detailSelectionChangedCommand;
        public ICommand DetailSelectionChangedCommand => _detailSelectionChangedCommand ?? (_detailSelectionChangedCommand = new RelayCommand<object>(OnDetailSelectionChanged));
        /// <summary>
        /// Bound to the selection of a detail entry; objects of any other type are ignored without
        /// a message.
        /// </summary>
        private async void OnDetailSelectionChanged(object? obj)
        {
            try
            {
                LogUtil.AddLog($"상세내역 선택");
                if (obj is UnidentifiedReceiveDetailDtoViewModel vm)
                {
                    // The selected detail entry itself is the request for the analysis query.
                    await RcvDataQueryAsync(vm);
                }

            }
            catch (Exception ex)
            {
                LogUtil.AddLog($"{ex.GetType().ToString()}\r\n{ex.Message}\r\n{ex.StackTrace}");
            }
        }

        private RelayCommand<object> _commTestCommand;
        public ICommand CommTestCommand => _commTestCommand ?? (_commTestCommand = new RelayCommand<object>(OnCommTest, CanCommTest));
        private bool CanCommTest(object obj) => true;
        /// <summary>
        /// Opens the communication test menu for the selected unit.
        /// </summary>
        private async void OnCommTest(object? obj)
        {
            try
            {
                if (!CanCommTest(obj)) return;
                LogUtil.AddLog($"조회: obj={obj}");

                // Without a selected unit, the user gets an urgent toast and no menu is requested.
                if (SelectedRmUnit == null)
                {
                    (ParentViewModel as IOverlay).ToastAsync(FensaTia.Localization.Res.common_NoSelectedItems, NotiLevel.URGENT);
                    return;
                }

                // The selected unit is passed as the last argument of the menu request, so the
                // test screen receives the whole selected view model.
                await Overlay.RequestMenu(MenuType.통신시험, null, false, null, MenuType.NONE, SelectedRmUnit);
            }
            catch (Exception ex)
            {
                LogUtil.AddLog($"{ex.GetType().ToString()}\r\n{ex.Message}\r\n{ex.StackTrace}");
            }
        }

        private RelayCommand<object> _analyzeExcelExportCommand;
        public ICommand AnalyzeExcelExportCommand => _analyzeExcelExportCommand ?? (_analyzeExcelExportCommand = new RelayCommand<object>(OnAnalyzeExcelExport, CanAnalyzeExcelExport));
        private bool CanAnalyzeExcelExport(object obj) => true;
        /// <summary>
        /// Exports the parsed items of the current analysis result, not the list rows.
        /// </summary>
        private async void OnAnalyzeExcelExport(object? obj)
        {
            try
            {
                if (!CanAnalyzeExcelExport(obj)) return;

                // Checks the parse item list of the analysis result, so there must already be a
                // successful RcvDataQueryAsync result, or a loaded one with items.
                if (UnidentifiedRmUnitRcvTotalDataDtoVM.ParseResult.ParseItemList.IsNullOrEmpty())
                {
                    (ParentViewModel as IOverlay)?.ToastAsync("분석내용이 없습니다.");
                    return;
                }

                LogUtil.AddLog($"{FensaTia.Localization.Res.common_Excel} 내보내기: obj={obj}");

                {
                    // IsBusy is raised before the save dialog; the finally block clears it even if
                    // the dialog is cancelled.
                    IsBusy = true;
                    string? filepath = UtilExcel.OpenExcelSaveDialog($"관리필요단말기현황_확인불가서버수신단말관리_분석내용");
                    if (string.IsNullOrEmpty(filepath)) return;

                    await (ParentViewModel as IOverlay).RunActionInProgressAsync(async progress =>
                    {
                        LogUtil.AddLog($"RunActionInProgressAsync:  (ThreadId: {Thread.CurrentThread.ManagedThreadId} / IsBackground: {Thread.CurrentThread.IsBackground})");
                        progress?.Report(FensaTia.Localization.Res.common_Excel + ": " + FensaTia.Localization.Res.common_Begin);

                        DataTable dataTable;
                        {
                            // This local list hides the dics property, so the analysis export
                            // leaves the list export's rows untouched.
                            List<Dictionary<string, string>> dics = new List<Dictionary<string, string>>();
                            await Task.Run(() =>
                            {
                                foreach (ParseItem c in UnidentifiedRmUnitRcvTotalDataDtoVM.ParseResult.ParseItemList.Select(c => c))
                                {
                                    Dictionary<string, string> data = new();
                                    // Uses the communication test menu's column layout for the
                                    // parsed items, without the trailing null argument that the
                                    // list export passes.
                                    ExcelConvertManager.FixColumnAdd(MenuType.통신시험, data, c);
                                    dics.Add(data);
                                }
                            }); // for async
                            dataTable = UtilExcel.ConvertToDataTable(dics);
                        }
                        UtilExcel.PagingExcelExport(filepath, $"관리필요단말기현황_확인불가서버수신단말관리_분석내용", null, dataTable, true, false, false);
                        progress?.Report(FensaTia.Localization.Res.common_Excel + ": " + FensaTia.Localization.Res.common_End);
                    });

                }
            }
            catch (Exception ex)
            {
                LogUtil.AddLog($"{ex.GetType().ToString()}\r\n{ex.Message}\r\n{ex.StackTrace}");
            }
            finally
            {
                IsBusy = false;
            }
        }
        #endregion [Command]

        #region [Public]
        public override bool CanManualView(object? obj) => base.CanManualView(obj);
        /// <summary>
        /// After the base handling, opens the manual page by requesting the web manual menu with
        /// ManualLinkUrl.
        /// </summary>
        public override void OnManualView(object? obj)
        {
            base.OnManualView(obj);
            Overlay.RequestMenu(MenuType.MANUAL_WEB, null, false, null, MenuType.NONE, ManualLinkUrl);
        }

        /// <summary>
        /// async void override: the base initialization runs first, then the initial query. The
        /// caller is not told when the query finishes.
        /// </summary>
        public override async void InitiaizeVM([CallerMemberName] string caller = "")
        {
            base.InitiaizeVM(caller);

            // Loads page 1 with the current filter whenever this view model is initialized.
            await QueryAsync(QueryParameterVM);
        }

        public override async Task LoadAsync(object? loadParam = null, [CallerMemberName] string caller = "")
        {
            // Only forwards to the base load; the data itself is loaded by InitiaizeVM and
            // QueryAsync.
            await base.LoadAsync(loadParam, caller);
        }
        public override async Task ReLoadAsync(object? loadParam = null, [CallerMemberName] string caller = "")
        {
            await base.ReLoadAsync(LoadParam, caller);
        }
        public override void InitMessaging([CallerMemberName] string caller = "")
        {
            base.InitMessaging(caller);
            // After the base setup, assigns the shared MessagingManager instance as this view
            // model's messaging service.
            MessagingService = MessagingManager.Instance;
        }

        public override void Destroyed()
        {
            // Dispose runs before the base Destroyed, so the event handlers are detached before
            // the base teardown.
            Dispose();
            base.Destroyed();
        }
        protected override void Dispose(bool disposing)
        {
            // The disposedValue guard makes handler removal run once, and only on the explicit
            // disposing path. base.Dispose is still called every time.
            if (!disposedValue)
            {
                if (disposing)
                {
                    // 사용하지 않는 추가 이벤트 헨들러들 Dispose 해줌
                    WeakEventManager<ItemsControlViewModel<UnverifiableServerReceivedRmUnitManagentQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>, RunResultEventArgs>.RemoveHandler(SuyonggaTotalInfoListVM, "RunCompleted", RunCompleted);
                    WeakEventManager<ItemsControlViewModel<UnverifiableServerReceivedRmUnitManagentQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>, EventArgs>.RemoveHandler(SuyonggaTotalInfoListVM, "ItemsLoaded", ItemsLoaded);
                    WeakEventManager<ItemsControlViewModel<UnverifiableServerReceivedRmUnitManagentQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>, NotifyCollectionChangedEventArgs>.RemoveHandler(SuyonggaTotalInfoListVM, "ItemCollectionChanged", ItemCollectionChanged);
                    WeakEventManager<ItemsControlViewModel<UnverifiableServerReceivedRmUnitManagentQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>, ItemsControlViewModel<UnverifiableServerReceivedRmUnitManagentQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>.ItemSelectionChangedEventArgs>.RemoveHandler(SuyonggaTotalInfoListVM, "ItemSelectionChanged", ItemSelectionChanged);
                    WeakEventManager<ItemsControlViewModel<UnverifiableServerReceivedRmUnitManagentQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>, ItemsControlViewModel<UnverifiableServerReceivedRmUnitManagentQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>.ItemSelectionChangedEventArgs>.RemoveHandler(SuyonggaTotalInfoListVM, "ItemCheckedChanged", ItemCheckedChanged);
                    WeakEventManager<ItemsControlViewModel<UnverifiableServerReceivedRmUnitManagentQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>, ItemsControlViewModel<UnverifiableServerReceivedRmUnitManagentQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>.CellSelectionChangedEventArgs>.RemoveHandler(SuyonggaTotalInfoListVM, "SelectedCellCollectionChanged", SelectedCellCollectionChanged);
                    WeakEventManager<ItemsControlViewModel<UnverifiableServerReceivedRmUnitManagentQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>, ItemsControlViewModel<UnverifiableServerReceivedRmUnitManagentQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>.CellDoubleClickEventArgs>.RemoveHandler(SuyonggaTotalInfoListVM, "CellDoubleClick", CellDoubleClick);
                    WeakEventManager<ItemsControlViewModel<UnverifiableServerReceivedRmUnitManagentQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>, BookMarkStatusChangedEventArgs>.RemoveHandler(SuyonggaTotalInfoListVM, "BookMarkStatusChanged", BookMarkStatusChanged);
                }
            }

            base.Dispose(disposing);
        }

        protected override void OnCloseRequested()
        {
            // No extra close handling; only the base behaviour runs.
            base.OnCloseRequested();
        }


        /// <summary>
        /// 조회
        /// </summary>
        public async Task QueryAsync(object loadParam)
        {
            try
            {
                // The type check only decides whether to query. The page request is built from the
                // QueryParameterVM property, not from loadParam.
                if (loadParam is UnverifiableServerReceivedRmUnitManagentQueryParameterDtoViewModel)
                {
                    await (ParentViewModel as IOverlay).RunActionInProgressAsync(async progress =>
                    {
                        LogUtil.AddLog($" (ThreadId: {Thread.CurrentThread.ManagedThreadId} / IsBackground: {Thread.CurrentThread.IsBackground})");
                        progress?.Report(FensaTia.Localization.Res.common_Begin ?? "");
                        // The first screen load asks for page 1 with 100 rows, starting from the
                        // initial page state, and AsAsync is false.
                        PaginationQueryItemViewModel<UnverifiableServerReceivedRmUnitManagentQueryParameterDtoViewModel> param = new(PageMoveType.InitPage, 0, 1, 100, QueryParameterVM)
                        {
                            AsAsync = false
                        };
                        // The request is stored first, and the command is then executed with the
                        // stored value.
                        LastPageQueryParam = param;
                        // PageQueryCommand runs on a pool thread. Results reach the list's events,
                        // such as RunCompleted and ItemsLoaded, and these handlers marshal their
                        // UI work where needed.
                        await Task.Run(() =>
                        {
                            SuyonggaTotalInfoListVM.PageQueryCommand.Execute(LastPageQueryParam);
                        });
                        progress?.Report(FensaTia.Localization.Res.common_End ?? "");
                    }, message: FensaTia.Localization.Res.common_OnQuery);
                    
                }
                else
                {
                    // A wrong argument type adds a message to LogStr, separated by a dashed line
                    // if LogStr already holds text.
                    string msg = $"loadParam type mismatch: {loadParam}";
                    if (string.IsNullOrWhiteSpace(LogStr))
                        LogStr = msg;
                    else
                        LogStr += "\r\n---------------\r\n" + msg;
                }

                // Any accumulated LogStr, for example from the type mismatch, is logged and shown
                // in an alert after IsBusy is cleared.
                if (!string.IsNullOrWhiteSpace(LogStr))
                {
                    IsBusy = false;
                    LogUtil.AddLog(LogStr);
                    DialogManager.Alert(Overlay, LogStr);
                }
            }
            catch (Exception ex)
            {
                LogUtil.AddLog($"{ex.GetType().ToString()}\r\n{ex.Message}\r\n{ex.StackTrace}");
                IsBusy = false;
            }
            finally
            {
                // LogStr is cleared on every exit so the next query starts without old messages.
                LogStr = "";
                IsBusy = false;
            }
        }

        /// <summary>
        /// Loads the received detail history for one device logger key, given as any object whose
        /// ToString() is the key. A null loadParam skips the query, but the progress overlay still
        /// runs.
        /// </summary>
        public async Task DetailQueryAsync(object loadParam)
        {
            string errorLog = null;
            string errorLog2 = null;
            try
            {
                // IsBusy stays set for the whole overlay run and is cleared in the finally block.
                IsBusy = true;

                await (ParentViewModel as IOverlay).RunActionInProgressAsync(async progress =>
                {
                    LogUtil.AddLog($"RunActionInProgressAsync:  (ThreadId: {Thread.CurrentThread.ManagedThreadId} / IsBackground: {Thread.CurrentThread.IsBackground})");
                    progress?.Report(FensaTia.Localization.Res.common_Begin ?? "");

                    if (loadParam != null)
                    {
                        progress?.Report($"수신 상세이력 조회");
                        // The key is sent as text through the main view model's detail query.
                        DataQueryResult<UnverifiableServerReceivedDataDtoViewModel> dataQueryResult = await MainVM.DataQueryUnverifiableServerReceivedDetailList(loadParam.ToString());

                        RunResult runResult = dataQueryResult.QueryResult;
                        if (runResult.IsSuccess)
                        {
                            // On success the whole detail view model is replaced, so bindings see
                            // a new instance rather than changed items.
                            UnverifiableServerReceivedDataDtoVM = dataQueryResult.ResultData;

                            // An empty detail list also resets the analysis result to a fresh
                            // instance. Without this, the analysis of an earlier unit would stay
                            // visible for a unit with no received data.
                            if (UnverifiableServerReceivedDataDtoVM.DataList.Count() == 0)
                            {
                                UnidentifiedRmUnitRcvTotalDataDtoVM = new UnidentifiedRmUnitRcvTotalDataDtoViewModel();
                            }
                        }
                        else
                        {
                            // On failure the result code, the error code display and the reason
                            // are appended to any ErrorLog text.
                            errorLog = dataQueryResult.ErrorLog;
                            if (string.IsNullOrWhiteSpace(errorLog))
                                errorLog = $"{errorLog}\r\n- {runResult.ResultCode}({FensaTia.Localization.Res.common_ErrorCode}: {runResult.ResultErrorCodeDisplay})\r\n- {runResult.Reason}";
                            else
                                errorLog = $"{errorLog}\r\n---------------\r\n{errorLog}\r\n- {runResult.ResultCode}({FensaTia.Localization.Res.common_ErrorCode}: {runResult.ResultErrorCodeDisplay})\r\n- {runResult.Reason}";

                            // A failed query leaves an empty detail view model, not a null one, so
                            // bindings on DataList keep working.
                            UnverifiableServerReceivedDataDtoVM = new UnverifiableServerReceivedDataDtoViewModel();
                        }

                        // The error text goes to LogStr, which is shown in an alert from inside
                        // the progress action and cleared in the finally block.
                        if (!string.IsNullOrWhiteSpace(errorLog))
                            LogStr = errorLog;

                        if (!string.IsNullOrWhiteSpace(LogStr))
                            LogStr = LogStr + "\r\n" + errorLog2;
                        else
                            LogStr = errorLog2 ?? "";

                        if (!string.IsNullOrWhiteSpace(LogStr))
                            DialogManager.Alert(Overlay, LogStr);
                    }
                    progress?.Report(FensaTia.Localization.Res.common_End ?? "");
                }, message: FensaTia.Localization.Res.common_OnQuery);
            }
            catch (Exception ex)
            {
                LogUtil.AddLog($"{ex.GetType().ToString()}\r\n{ex.Message}\r\n{ex.StackTrace}");
                IsBusy = false;
            }
            finally
            {
                LogStr = "";
                IsBusy = false;
            }
        }

        /// <summary>
        /// Loads the analysis of one received entry. Only an UnidentifiedReceiveDetailDtoViewModel
        /// triggers the query, and any other argument does nothing apart from the final LogStr
        /// check.
        /// </summary>
        public async Task RcvDataQueryAsync(object? loadParam)
        {
            string errorLog = null;
            string errorLog2 = null;
            try
            {

                if (loadParam is UnidentifiedReceiveDetailDtoViewModel queryParam)
                {
                    IsBusy = true;

                    await (ParentViewModel as IOverlay).RunActionInProgressAsync(async progress =>
                    {
                        LogUtil.AddLog($"RunActionInProgressAsync:  (ThreadId: {Thread.CurrentThread.ManagedThreadId} / IsBackground: {Thread.CurrentThread.IsBackground})");
                        progress?.Report(FensaTia.Localization.Res.common_Begin ?? "");

                        if (loadParam != null)
                        {
                            progress?.Report($"수신 상세이력 조회");
                            // The detail entry is sent as the analysis query's parameter.
                            DataQueryResult<UnidentifiedRmUnitRcvTotalDataDtoViewModel> dataQueryResult = await MainVM.DataQueryUnverifiableServerReceivedDataAnalyze(queryParam);

                            RunResult runResult = dataQueryResult.QueryResult;
                            if (runResult.IsSuccess)
                            {
                                // On success the analysis view model is replaced, and the analysis
                                // export reads its ParseResult.
                                UnidentifiedRmUnitRcvTotalDataDtoVM = dataQueryResult.ResultData;

                            }
                            else
                            {
                                errorLog = dataQueryResult.ErrorLog;
                                if (string.IsNullOrWhiteSpace(errorLog))
                                    errorLog = $"{errorLog}\r\n- {runResult.ResultCode}({FensaTia.Localization.Res.common_ErrorCode}: {runResult.ResultErrorCodeDisplay})\r\n- {runResult.Reason}";
                                else
                                    errorLog = $"{errorLog}\r\n---------------\r\n{errorLog}\r\n- {runResult.ResultCode}({FensaTia.Localization.Res.common_ErrorCode}: {runResult.ResultErrorCodeDisplay})\r\n- {runResult.Reason}";

                                // On failure an empty analysis view model is set, so the analysis
                                // export then finds no parse items and shows its toast.
                                UnidentifiedRmUnitRcvTotalDataDtoVM = new UnidentifiedRmUnitRcvTotalDataDtoViewModel();
                            }

                            if (!string.IsNullOrWhiteSpace(errorLog))
                                LogStr = errorLog;

                            if (!string.IsNullOrWhiteSpace(LogStr))
                                LogStr = LogStr + "\r\n" + errorLog2;
                            else
                                LogStr = errorLog2 ?? "";

                            if (!string.IsNullOrWhiteSpace(LogStr))
                                DialogManager.Alert(Overlay, LogStr);
                        }
                        progress?.Report(FensaTia.Localization.Res.common_End ?? "");
                    }, message: FensaTia.Localization.Res.common_OnQuery);
                }

                // After the overlay run, any LogStr that is still set is logged and shown, with
                // IsBusy cleared first.
                if (!string.IsNullOrWhiteSpace(LogStr))
                {
                    IsBusy = false;
                    LogUtil.AddLog(LogStr);
                    DialogManager.Alert(Overlay, LogStr);
                }
            }
            catch (Exception ex)
            {
                LogUtil.AddLog($"{ex.GetType().ToString()}\r\n{ex.Message}\r\n{ex.StackTrace}");
                IsBusy = false;
            }
            finally
            {
                // LogStr and IsBusy are reset on every path, including after an exception.
                LogStr = "";
                IsBusy = false;
            }
        }
        #endregion [Public]

        #region [ItemsControlViewModel Event Handler]

        /// <summary>
        /// Reports a failed list page query; a successful run only produces the log line.
        /// </summary>
        private void RunCompleted(object sender, RunResultEventArgs e)
        {
            LogUtil.AddLog($"RunCompleted /  ThreadId={Thread.CurrentThread.ManagedThreadId} / IsBackground={Thread.CurrentThread.IsBackground}");

            // UI 쓰레드의 경우 아래처럼 이전 후 처리해야 함
            RunResult runResult = e.RunResult;
            if (!runResult.IsSuccess)
            {
                string? errLog = null;
                errLog = runResult.Reason;
                // errLog is captured before BeginInvoke, so the alert shows the reason from this
                // run even if it is delayed.
                BeginInvoke(() =>
                {
                    DialogManager.Alert(Overlay, errLog);
                });
            }
        }

        /// <summary>
        /// Updates the list's pagination text after a load, from the item count and whether the
        /// list has AttachedData.
        /// </summary>
        private void ItemsLoaded(object sender, EventArgs e)
        {
            LogUtil.AddLog($"ItemsLoaded / {SuyonggaTotalInfoListVM.SelectionMode} /  ThreadId={Thread.CurrentThread.ManagedThreadId} / IsBackground={Thread.CurrentThread.IsBackground}");
            if (SuyonggaTotalInfoListVM != null)
            {
                int totalItems = SuyonggaTotalInfoListVM.Items.Count();
                // Example: 37 loaded items with AttachedData set give "신규 데이터 로드: 37항목 /
                // AttachedData ". With no AttachedData, the marker part is empty.
                SuyonggaTotalInfoListVM.PaginationInfo = $"신규 데이터 로드: {totalItems}항목 / {((SuyonggaTotalInfoListVM.AttachedData != null) ? "AttachedData" : null)} ";

            }
        }

        /// <summary>
        /// Only logs the change, reading the count from the view rather than refreshing it.
        /// </summary>
        private void ItemCollectionChanged(object? sender, NotifyCollectionChangedEventArgs e)
        {
            // PageQueryCommand 가 실행 될 때도 이 핸들러가 호출 되는데, ICollectionView 가 강제 Refresh 되면, Filter 문제 발생.
            ListCollectionView? FilteredViewInfo = SuyonggaTotalInfoListVM.ItemCollectionView;
            if (FilteredViewInfo != null)
            {
                LogUtil.AddLog($"ItemCollectionChanged / Total Count: {FilteredViewInfo.Count} / Action: {e.Action} / OldItems: {e.OldItems?.Count} / NewItems: {e.NewItems?.Count} / ThreadId={Thread.CurrentThread.ManagedThreadId} / IsBackground={Thread.CurrentThread.IsBackground}");
            }
        }

        /// <summary>
        /// Only the first item of the event is used, even when several are selected.
        /// </summary>
        private void ItemSelectionChanged(object sender, ItemsControlViewModel<UnverifiableServerReceivedRmUnitManagentQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>.ItemSelectionChangedEventArgs e)
        {
            LogUtil.AddLog($"ItemSelectionChanged / {SuyonggaTotalInfoListVM.SelectionMode} / {e.Items.Count()} / ThreadId={Thread.CurrentThread.ManagedThreadId} / IsBackground={Thread.CurrentThread.IsBackground}");

            SelectableItemViewModel<SuyonggaTotalInfoDtoViewModel>? item = e.Items.FirstOrDefault();
            if (item != null)
            {
                // Setting SelectedRmUnit also updates RemoteUnitUniqueIdTitle through its setter.
                SelectedRmUnit = item.Payload;
                // The detail query runs only for a unit whose receive data exists and whose
                // IsValidDeviceLoggerKey is false; other selections leave the detail and analysis
                // view models as they were.
                if (SelectedRmUnit.RemoteUnitUnidentifiedReceiveDataDtoVM != null && !SelectedRmUnit.RemoteUnitUnidentifiedReceiveDataDtoVM.IsValidDeviceLoggerKey)
                {
                    // DetailQueryAsync is not awaited, so the handler returns at once and the
                    // query finishes later with its own overlay and alerts.
                    DetailQueryAsync(SelectedRmUnit.RemoteUnitUnidentifiedReceiveDataDtoVM.DeviceLoggerKey);
                }
            }
        }

        private void ItemCheckedChanged(object sender, ItemsControlViewModel<UnverifiableServerReceivedRmUnitManagentQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>.ItemSelectionChangedEventArgs e)
        {
            // Check changes are only logged; they do not affect SelectedRmUnit.
            LogUtil.AddLog($"ItemCheckedChanged / {e.Items.Count()} / ManagedThreadId={Thread.CurrentThread.ManagedThreadId}  / IsBackground={Thread.CurrentThread.IsBackground}");
        }

        /// <summary>
        /// Subscribed to and unsubscribed from like the other handlers, but does nothing.
        /// </summary>
        private void SelectedCellCollectionChanged(object sender, ItemsControlViewModel<UnverifiableServerReceivedRmUnitManagentQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>.CellSelectionChangedEventArgs e)
        {
        }

        /// <summary>
        /// Double-clicking a cell has no effect on this screen.
        /// </summary>
        private void CellDoubleClick(object sender, ItemsControlViewModel<UnverifiableServerReceivedRmUnitManagentQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>.CellDoubleClickEventArgs e) { }

        /// <summary>
        /// Bookmark status changes are ignored here.
        /// </summary>
        private void BookMarkStatusChanged(object sender, BookMarkStatusChangedEventArgs e) { }
        #endregion [ItemsControlViewModel Event Handler]
    }
}
