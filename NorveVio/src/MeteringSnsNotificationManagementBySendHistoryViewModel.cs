/*
 * Backs a dialog that lists metering-value SNS notification send history, with a date-limited
 * query filter, a paged grid and Excel export. The constructor configures the first query filter
 * item, creates the paged list view model whose page query calls
 * MainVM.DataQueryMeteringSnsNotiSendHistory, and subscribes to its events through
 * WeakEventManager. Queries flow from OnQuery or LoadAsync into QueryAsync, which stores a page-1
 * parameter in LastPageQueryParam and runs the list's PageQueryCommand. Export either converts the
 * rows already loaded or re-queries every page in 500-row chunks, collecting rows in the shared
 * dics list. InitMessaging registers message handlers and subscribes reloads, and Dispose removes
 * those registrations and the weak event handlers.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using LanvoRix;
using FensaTia;
using FensaTia.Localization;
using ObvoTo;
using AlraVio;
using DorleZo;
using NorveVio;
using CommunityToolkit.Mvvm.Input;
using CommunityToolkit.Mvvm.Messaging;
using Microsoft.VisualBasic;
using static FensaTia.MessagingManager;

namespace NorveVio
{
    /// <summary>
    /// Dialog view model for the send-history screen; Overlay, IsBusy, LogStr, BeginInvoke and
    /// RunActionInProgressAsync are used here but are not declared in this class.
    /// </summary>
    public class MeteringSnsNotificationManagementBySendHistoryViewModel : DialogViewModel
    {
        /// <summary>
        /// Row buffer for Excel export: each dictionary is one worksheet row keyed by column,
        /// filled by ExcelConvertManager.FixColumnAdd and later turned into a DataTable.
        /// OnExcelExport replaces it with a new list before each export, so rows from an earlier
        /// export are not carried over.
        /// </summary>
        List<Dictionary<string, string>>? _dics = new List<Dictionary<string, string>>();
        MeteringSnsNotificationManagementQueryParameterDtoViewModel? _queryParameterVM;
        ItemsControlViewModel<MeteringSnsNotificationManagementQueryParameterDtoViewModel, MeteringSnsNotificationInfoDtoViewModel>? _meteringSnsNotiSendHistoryListVM;
        MeteringSnsNotificationInfoDtoViewModel? _selectedMeteringSnsNotiItem;
        /// <summary>
        /// The last pagination parameter used for the grid; QueryAsync sets it before running the
        /// page query and ItemsLoaded replaces it with the parameter the list actually ran.
        /// </summary>
        PaginationQueryItemViewModel<MeteringSnsNotificationManagementQueryParameterDtoViewModel>? _lastPageQueryParam;

        public MeteringSnsNotificationManagementBySendHistoryViewModel(ViewModelBase? parentViewModel = null) : base(parentViewModel)
        {
            // Label used to identify this view model instance, kept as the Korean text it is.
            WhoAmI = "검침값SNS알림관리 - 전송이력 VM";
            MainVM = ViewModelMain.Instance;
            UserInfo = MainVM!.AppConfig.UserInfo;
            TitleText = Res.common_MeteringSnsNotiManagementBySendHistory;
            #region 조회조건
            // The two commands are handed to the query parameter view model so its controls invoke
            // OnQuery and OnExcelExport; reading the properties here also creates the lazily built
            // RelayCommands.
            QueryParameterVM = new MeteringSnsNotificationManagementQueryParameterDtoViewModel(this)
            {
                QueryCommand = QueryCommand,
                ExcelExportCommand = ExcelExportCommand,
            };
            // Only the first filter item gets the date defaults; with an empty filter collection
            // this block is skipped and the filter keeps whatever defaults it already has.
            var querFilter = QueryParameterVM.QueryFilterVM.QueryFilterItems.FirstOrDefault();
            if (querFilter != null)
            {
                querFilter.DateTitle = "전송기간";
                querFilter.UseDateFixed = false;
                querFilter.UseDate = true;
                // The selectable range runs back DayRangeMax days from current, and the initial
                // window is the last 7 days. For example, with DayRangeMax of 30 the range start
                // is 30 days before current and the initial start is 7 days before current, both
                // at the same time of day as current.
                var current = DateTime.Now.EndOfDay();
                querFilter.DateTimeRangeStart = current - TimeSpan.FromDays(querFilter.DayRangeMax);
                querFilter.DateTimeRangeEnd = current.EndOfDay();
                // InitDateTimeEnd is taken from DateTimeRangeEnd set just above, so the initial
                // window and the allowed range share the same end point.
                querFilter.InitDateTimeStart = current - TimeSpan.FromDays(7);
                querFilter.InitDateTimeEnd = querFilter.DateTimeRangeEnd;
                // The visible start and end dates are seeded from the initial window, so the
                // screen opens showing the last 7 days.
                querFilter.StartDate = querFilter.InitDateTimeStart;
                querFilter.EndDate = querFilter.InitDateTimeEnd;

                // The initial window is also kept in the UseDateDefualt pair, copied from
                // StartDate and EndDate after they were seeded.
                querFilter.UseDateDefualtStartDate1 = querFilter.StartDate;
                querFilter.UseDateDefualtEndDate1 = querFilter.EndDate;
            }

            // Turning HasMoreFilters off leaves only the date filter and the fields configured
            // above on this screen.
            QueryParameterVM.QueryFilterVM.HasMoreFilters = false;
            #endregion

            // The backing field starts null, so during construction this block always runs and
            // builds the list exactly once.
            if (MeteringSnsNotiSendHistoryListVM == null)
            {
                MeteringSnsNotiSendHistoryListVM = new ItemsControlViewModel<MeteringSnsNotificationManagementQueryParameterDtoViewModel, MeteringSnsNotificationInfoDtoViewModel>(this)
                {
                    IsTitleVisible = false,
                    GetItemDisplayNameDelegate = item => item.SuyonggaName,
                    PageQueryDelegate = MainVM!.DataQueryMeteringSnsNotiSendHistory,
                };
                // Client-side search over loaded rows: the keyword and SuyonggaName are both
                // lower-cased and matched as a substring. For example, keyword "Ab" matches a name
                // "xaby", a blank or whitespace keyword shows every row, and objects of any other
                // type are never filtered out.
                MeteringSnsNotiSendHistoryListVM.Filter = obj =>
                {
                    if (obj is MeteringSnsNotificationInfoDtoViewModel vm)
                    {
                        var keyword = MeteringSnsNotiSendHistoryListVM.SearchKeyword;
                        if (string.IsNullOrWhiteSpace(keyword))
                        {
                            return true; // 전체표시
                        }
                        keyword = keyword.ToLower();
                        return vm.SuyonggaName.ToLower().Contains(keyword);
                    }
                    return true;
                };
                // LoadAsync is started without being awaited, so the constructor returns while the
                // list may still be loading.
                MeteringSnsNotiSendHistoryListVM.InitiaizeVM();
                MeteringSnsNotiSendHistoryListVM.LoadAsync();

                // Weak subscriptions keep the list view model from holding this view model alive;
                // each event name string must match an event on the list, and Dispose removes the
                // same seven handlers by the same names.
                WeakEventManager<ItemsControlViewModel<MeteringSnsNotificationManagementQueryParameterDtoViewModel, MeteringSnsNotificationInfoDtoViewModel>, RunResultEventArgs>.AddHandler(MeteringSnsNotiSendHistoryListVM, "RunCompleted", RunCompleted);
                WeakEventManager<ItemsControlViewModel<MeteringSnsNotificationManagementQueryParameterDtoViewModel, MeteringSnsNotificationInfoDtoViewModel>, EventArgs>.AddHandler(MeteringSnsNotiSendHistoryListVM, "ItemsLoaded", ItemsLoaded);
                WeakEventManager<ItemsControlViewModel<MeteringSnsNotificationManagementQueryParameterDtoViewModel, MeteringSnsNotificationInfoDtoViewModel>, NotifyCollectionChangedEventArgs>.AddHandler(MeteringSnsNotiSendHistoryListVM, "ItemCollectionChanged", ItemCollectionChanged);
                WeakEventManager<ItemsControlViewModel<MeteringSnsNotificationManagementQueryParameterDtoViewModel, MeteringSnsNotificationInfoDtoViewModel>, ItemsControlViewModel<MeteringSnsNotificationManagementQueryParameterDtoViewModel, MeteringSnsNotificationInfoDtoViewModel>.ItemSelectionChangedEventArgs>.AddHandler(MeteringSnsNotiSendHistoryListVM, "ItemSelectionChanged", ItemSelectionChanged);
                WeakEventManager<ItemsControlViewModel<MeteringSnsNotificationManagementQueryParameterDtoViewModel, MeteringSnsNotificationInfoDtoViewModel>, ItemsControlViewModel<MeteringSnsNotificationManagementQueryParameterDtoViewModel, MeteringSnsNotificationInfoDtoViewModel>.ItemSelectionChangedEventArgs>.AddHandler(MeteringSnsNotiSendHistoryListVM, "ItemCheckedChanged", ItemCheckedChanged);
                WeakEventManager<ItemsControlViewModel<MeteringSnsNotificationManagementQueryParameterDtoViewModel, MeteringSnsNotificationInfoDtoViewModel>, ItemsControlViewModel<MeteringSnsNotificationManagementQueryParameterDtoViewModel, MeteringSnsNotificationInfoDtoViewModel>.CellSelectionChangedEventArgs>.AddHandler(MeteringSnsNotiSendHistoryListVM, "SelectedCellCollectionChanged", SelectedCellCollectionChanged);

                WeakEventManager<ItemsControlViewModel<MeteringSnsNotificationManagementQueryParameterDtoViewModel, MeteringSnsNotificationInfoDtoViewModel>, ItemsControlViewModel<MeteringSnsNotificationManagementQueryParameterDtoViewModel, MeteringSnsNotificationInfoDtoViewModel>.CellDoubleClickEventArgs>.AddHandler(MeteringSnsNotiSendHistoryListVM, "CellDoubleClick", CellDoubleClick);

                // Starts the selected item in step with the list, or null when the list has no
                // selection yet.
                SelectedMeteringSnsNotiItem = MeteringSnsNotiSendHistoryListVM.SelectedItem?.Payload;
            }
        }
        public ViewModelMain? MainVM { get; set; }
        public UserItemInfo? UserInfo { get; set; }
        public SettingByMenu? MenuSetting { get; set; }
        public MeteringSnsNotificationManagementQueryParameterDtoViewModel? QueryParameterVM
        {
            get => _queryParameterVM;
            set => SetProperty(ref _queryParameterVM, value);
        }
        public ItemsControlViewModel<MeteringSnsNotificationManagementQueryParameterDtoViewModel, MeteringSnsNotificationInfoDtoViewModel>? MeteringSnsNotiSendHistoryListVM
        {
            get => _meteringSnsNotiSendHistoryListVM;
            set => SetProperty(ref _meteringSnsNotiSendHistoryListVM, value);
        }
        public MeteringSnsNotificationInfoDtoViewModel? SelectedMeteringSnsNotiItem
        {
            get => _selectedMeteringSnsNotiItem;
            set => SetProperty(ref _selectedMeteringSnsNotiItem, value);
        }
        public PaginationQueryItemViewModel<MeteringSnsNotificationManagementQueryParameterDtoViewModel>? LastPageQueryParam
        {
            get => _lastPageQueryParam;
            set => SetProperty(ref _lastPageQueryParam, value);
        }
        /// <summary>
        /// Public wrapper over _dics that raises a change notification through SetProperty whenever
        /// the export replaces the list.
        /// </summary>
        public List<Dictionary<string, string>>? dics
        {
            get => _dics;
            set => SetProperty(ref _dics, value);
        }
        private ICommand? _excelExportCommand;
        /// <summary>
        /// Each command is created on first access with ??= and reused afterwards, so the instance
        /// handed to QueryParameterVM in the constructor is the same one bound elsewhere.
        /// </summary>
        public ICommand? ExcelExportCommand => _excelExportCommand ??= new RelayCommand<object>(OnExcelExport, CanExcelExport);
        private ICommand? _queryCommand;
        public ICommand? QueryCommand => _queryCommand ??= new RelayCommand<object?>(OnQuery, CanQuery);
        private ICommand? _snsNotiSendHistoryCommand;
        public ICommand? SnsNotiSendHistoryCommand => _snsNotiSendHistoryCommand ??= new RelayCommand<object?>(OnSnsNotiSendHistory, CanSnsNotiSendHistory);
        private ICommand? _snsNotiTargetManagementCommand;
        public ICommand? SnsNotiTargetManagementCommand => _snsNotiTargetManagementCommand ??= new RelayCommand<object?>(OnSnsNotiTargetManagement, CanSnsNotiTargetManagement);
        public override bool CanManualView(object? obj)
        {
            return base.CanManualView(obj);
        }
        /// <summary>
        /// After the base handling, opens the web manual menu with ManualLinkUrl as the load
        /// parameter.
        /// </summary>
        public override void OnManualView(object? obj)
        {
            base.OnManualView(obj);
            Overlay!.RequestMenu(MenuType.MANUAL_WEB, loadParam: ManualLinkUrl);
        }
        private bool CanExcelExport(object? obj)
        {
            // 1. 엑셀 Export 수행 여부 체크
            return true;
        }
        /// <summary>
        /// async void command handler: every exception inside is caught and logged, and the finally
        /// block resets IsBusy on every exit path, including the early returns.
        /// </summary>
        private async void OnExcelExport(object? obj)
        {
            try
            {
                // 2. 엑셀 Export 수행
                if (!CanExcelExport(obj))
                {
                    return;
                }

                // An empty grid stops the export with a toast before any dialog is shown or IsBusy
                // is set.
                if (MeteringSnsNotiSendHistoryListVM!.Items.Count == 0)
                {
                    ToastAsync("조회된 이력정보가 없습니다.", NotiLevel.IMPORTANT);
                    return;
                }

                LogUtil.AddLog($"{Res.common_Excel} 내보내기: obj={obj}");

                IsBusy = true;

                // Fresh buffer for this export; both branches below append into it from background
                // tasks, then read it back to build the table.
                dics = new();

                #region 리스트 데이터 엑셀 변환
                // Three-button confirmation using the labels "현재", "전체" and "취소"; the mapping of
                // the returned value to these buttons is explained below.
                var dialog = DialogManager.ConfirmAlt(Overlay!, Localization.Res.app_ExcelExportTypeQuestion, null, false, false, false, new List<string>() { "현재", "전체", "취소" });

                // OK is the first button, "현재" (current page only), and Apply
                // is the second button, "전체" (every matching record). The third button, "취소", and
                // any other result fall through and export nothing.
                if (dialog == DialogReturnType.OK)
                {
                    // An empty or null path means the save dialog was dismissed, and nothing is
                    // exported.
                    var filePath = UtilExcel.OpenExcelSaveDialog("검침관리종합정보_검침값SNS알림관리_전송이력_현재", false);
                    if (string.IsNullOrEmpty(filePath))
                    {
                        return;
                    }
                    await RunActionInProgressAsync(async (progress) =>
                    {
                        LogUtil.AddLog($"RunActionInProgressAsync:  (ThreadId: {Thread.CurrentThread.ManagedThreadId} / IsBackground: {Thread.CurrentThread.IsBackground})", LogType.DEBUG);

                        progress?.Report(Res.common_Excel + ": " + Res.common_Begin);

                        // Rows are converted on the thread pool from the pages already loaded in
                        // the grid, with no new server query; FixColumnAdd fills each dictionary
                        // with the columns for this menu type.
                        await Task.Run(() =>
                        {
                            foreach (var source in MeteringSnsNotiSendHistoryListVM!.Items.Select((x) => x.Payload))
                            {
                                var dic = new Dictionary<string, string>();

                                ExcelConvertManager.FixColumnAdd(MenuType.검침값SNS알림관리_전송이력, dic, source);

                                dics!.Add(dic);
                            }
                        });

                        var tabledata = ObvoTo.UtilExcel.ConvertToDataTable(dics);

                        // The header block holds one entry, the query period, written as the start
                        // date, a hyphen, then the end date, each formatted yyyy-MM-dd from
                        // CurrentQueryFilterItem.
                        Dictionary<string, string> info = new Dictionary<string, string>
                        {
                            { "조회기간", QueryParameterVM!.QueryFilterVM!.CurrentQueryFilterItem.StartDate.ToString("yyyy-MM-dd") + "-" +
                              QueryParameterVM!.QueryFilterVM!.CurrentQueryFilterItem.EndDate.ToString("yyyy-MM-dd") },
                        };

                        // The current-page export writes through PagingExcelExport together with
                        // the period header built just above.
                        ObvoTo.UtilExcel.PagingExcelExport(filePath, "검침관리종합정보_검침값SNS알림관리_전송이력", info!, tabledata);

                        progress?.Report(Res.common_Excel + ": " + Res.common_End);
                    });
                }
                else if (dialog == DialogReturnType.APPLY)
                {
                    var filePath = UtilExcel.OpenExcelSaveDialog("검침관리종합정보_검침값SNS알림관리_전송이력_전체", false);
                    if (string.IsNullOrEmpty(filePath))
                    {
                        return;
                    }
                    await RunActionInProgressAsync(async (progress) =>
                    {
                        LogUtil.AddLog($"RunActionInProgressAsync:  (ThreadId: {Thread.CurrentThread.ManagedThreadId} / IsBackground: {Thread.CurrentThread.IsBackground})", LogType.DEBUG);

                        progress?.Report(Res.common_Begin ?? "");
                        // Pages are fetched 500 rows at a time, rounded up. For example, a
                        // TotalItemsCount of 1234 gives 1234 / 500 = 2.468, so 3 pages numbered 1
                        // to 3; a count of 0 gives an empty range, so no page is fetched and an
                        // empty table is written.
                        int totalpage = (int)Math.Ceiling((double)MeteringSnsNotiSendHistoryListVM.TotalItemsCount / 500);
                        IEnumerable<int> range = Enumerable.Range(1, totalpage);
                        foreach (var idx in range)
                        {
                            // Each request asks for page idx with 500 rows, using the current
                            // query parameters and AsAsync set to true.
                            var curParam = new PaginationQueryItemViewModel<MeteringSnsNotificationManagementQueryParameterDtoViewModel>(PageMoveType.DesignatedPage, 0, idx, 500, QueryParameterVM!) { AsAsync = true };

                            progress?.Report($"엑셀 출력자료 조회중 {idx}/{totalpage}");
                            // The server is queried directly through MainVM rather than through
                            // the list's PageQueryCommand, so the page shown in the grid does not
                            // change during a full export.
                            var result = await MainVM!.DataQueryMeteringSnsNotiSendHistory(curParam);
                            // A page whose query fails stops the export with an alert, and no file
                            // is written.
                            if (result.QueryResult.IsSuccess)
                            {
                                var items = result.ResultData!.Items;
                                LogUtil.AddLog("End Excel Export 서버조회종료 / 가공시작: " + DateTime.Now.ToString("HH:mm:ss") + ")", LogType.ERROR);

                                // A successful page with no items adds nothing, and the loop
                                // continues to the next page.
                                if (!items.IsNullOrEmpty())
                                {
                                    await Task.Run(() =>
                                    {
                                        foreach (var item in items)
                                        {
                                            var dic = new Dictionary<string, string>();

                                            ExcelConvertManager.FixColumnAdd(MenuType.검침값SNS알림관리_전송이력, dic, item);

                                            dics!.Add(dic);
                                        }
                                    });
                                }
                            }
                            else
                            {
                                // The error text joins the query's ErrorLog, its ResultCode with
                                // the displayed error code, and its Reason, each on its own line.
                                string errLog = $"{result.ErrorLog}\r\n- {result.QueryResult.ResultCode}({Res.common_ErrorCode}: {result.QueryResult.ResultErrorCodeDisplay})\r\n- {result.QueryResult.Reason}";
                                LogUtil.AddLog(errLog, LogType.ERROR);
                                // The alert is posted through BeginInvoke. The return leaves only
                                // the progress lambda, so RunActionInProgressAsync finishes
                                // normally and the outer finally clears IsBusy.
                                BeginInvoke(() => DialogManager.Alert(Overlay!, $"엑셀 출력자료 조회 실패 {idx}/{totalpage}\r\n{errLog}"));
                                return;
                            }

                            // A 100 ms pause separates consecutive page requests.
                            await Task.Delay(100);
                        }
                        progress?.Report("엑셀파일로 저장중...");
                        await Task.Delay(10);
                        // The full export builds its table asynchronously and writes it with
                        // AllRowExcelExport; unlike the current-page branch, no period header is
                        // passed.
                        await UtilExcel.AllRowExcelExport(await UtilExcel.ConvertToDataTableAsync(dics), filePath, "검침관리종합정보_검침값SNS알림관리_전송이력");
                    });
                }
                #endregion
            }
            catch (Exception ex)
            {
                // Failures are only logged here; the user sees no dialog from this catch.
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);
            }
            finally
            {
                IsBusy = false;
            }
        }
        private bool CanQuery(object? obj)
        {
            return true;
        }
        /// <summary>
        /// Runs a query with this view model's own QueryParameterVM, which QueryAsync accepts
        /// because it has the expected type.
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

                await QueryAsync(QueryParameterVM!);
            }
            catch (Exception ex)
            {
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);
            }
        }

        private bool CanSnsNotiSendHistory(object? obj)
        {
            return true;
        }

        private async void OnSnsNotiSendHistory(object? obj)
        {
            try
            {
                if (!CanSnsNotiSendHistory(obj))
                {
                    return;
                }

                LogUtil.AddLog($"전송이력: obj={obj}");

                // The send-history menu opens only when the query parameters have a selected
                // customer; otherwise the user gets the no-selection toast.
                if (QueryParameterVM!.SelectedSuyongga != null)
                {
                    // Requests the same menu type this view model serves, passing the selected
                    // customer as its load parameter.
                    await Overlay!.RequestMenu(MenuType.검침값SNS알림관리_전송이력, loadParam: QueryParameterVM!.SelectedSuyongga);
                }
                else
                {
                    Overlay!.ToastAsync(Res.common_NoSelectedItems, NotiLevel.IMPORTANT);
                }
            }
            catch (Exception ex)
            {
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);
            }
        }

        private bool CanSnsNotiTargetManagement(object? obj)
        {
            // Enabled only for a non-empty sequence of
            // MeteringSnsNotificationHistoryInfoDtoViewModel; null, any other type or an empty
            // sequence disables the command.
            if (obj is IEnumerable<MeteringSnsNotificationHistoryInfoDtoViewModel> items)
            {
                if (!items.IsNullOrEmpty())
                {
                    return true;
                }
            }
            return false;
        }
        private async void OnSnsNotiTargetManagement(object? obj)
        {
            try
            {
                if (!CanSnsNotiTargetManagement(obj))
                {
                    return;
                }

                LogUtil.AddLog($"대상관리: obj={obj}");

                if (obj is IEnumerable<MeteringSnsNotificationHistoryInfoDtoViewModel> items)
                {
                    // The selected history items are passed unchanged as the load parameter of the
                    // target-management menu.
                    await Overlay!.RequestMenu(MenuType.검침값SNS알림관리_대상관리, loadParam: items);
                }
                else
                {
                    Overlay!.ToastAsync(Res.common_NoSelectedItems, NotiLevel.IMPORTANT);
                }
            }
            catch (Exception ex)
            {
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);
            }
        }
        public override void InitiaizeVM([CallerMemberName] string caller = "")
        {
            base.InitiaizeVM(caller);
        }
        /// <summary>
        /// Accepts a MeteringSnsNotificationManagementQueryParameterDtoViewModel from the opening
        /// screen, copies its selection and first filter item into this view model's own
        /// parameters, then queries. Any other load parameter only produces an error alert.
        /// </summary>
        public override async Task LoadAsync(object? loadParam = null, [CallerMemberName] string caller = "")
        {
            await base.LoadAsync(loadParam, caller);

            if (loadParam is MeteringSnsNotificationManagementQueryParameterDtoViewModel queryParameterVM)
            {
                // The values are copied into the existing QueryParameterVM rather than replacing
                // it, so the commands attached in the constructor stay in place.
                QueryParameterVM!.SelectedSuyongga = queryParameterVM.SelectedSuyongga;
                QueryParameterVM!.CheckedSuyonggaList = queryParameterVM.CheckedSuyonggaList;

                var filter = QueryParameterVM!.QueryFilterVM!.QueryFilterItems.FirstOrDefault();
                var filterParam = queryParameterVM.QueryFilterVM!.QueryFilterItems.FirstOrDefault();
                if (filter != null && filterParam != null)
                {
                    filter.StartDate = filterParam.StartDate;
                    filter.EndDate = filterParam.EndDate;
                    filter.UseDate = filterParam.UseDate;
                    filter.SelectedSiGunGu = filterParam.SelectedSiGunGu;
                    filter.SuyonggaCustomerNumber = filterParam.SuyonggaCustomerNumber;
                    filter.SuyonggaManagementNumber = filterParam.SuyonggaManagementNumber;
                    filter.SuyonggaName = filterParam.SuyonggaName;
                    filter.SnsNotiReceiveNumber = filterParam.SnsNotiReceiveNumber;
                    // When exactly one customer is checked, its customer and management numbers
                    // override the values just copied from the filter. With two or more checked,
                    // or none, the copied filter values stay.
                    if (!queryParameterVM.CheckedSuyonggaList.IsNullOrEmpty() &&
                        queryParameterVM.CheckedSuyonggaList.Count() == 1)
                    {
                        var selsuyonggaInfo = queryParameterVM.CheckedSuyonggaList.First();

                        filter.SuyonggaCustomerNumber = selsuyonggaInfo.SuyonggaInfo.CustomerNumber;
                        filter.SuyonggaManagementNumber = selsuyonggaInfo.SuyonggaInfo.SuyonggaNumber;
                    }
                }
                else
                {
                    LogUtil.AddLog($"FilterItem is NULL", LogType.ERROR);
                }
                // QueryAsync uses loadParam only for its type check; the query itself is built
                // from QueryParameterVM, which was just updated.
                await QueryAsync(loadParam);
            }
            else
            {
                LogStr = $"loadParam type mismatch: {loadParam}";
            }

            // After a query, LogStr is already cleared by QueryAsync's finally block, so this
            // alert fires only for the type-mismatch message set above.
            if (!string.IsNullOrWhiteSpace(LogStr))
            {
                LogUtil.AddLog(LogStr, LogType.ERROR);
                DialogManager.Alert(Overlay!, LogStr);
            }
        }
        public override async Task ReLoadAsync(object? loadParam = null, [CallerMemberName] string caller = "")
        {
            // The base receives the LoadParam property rather than the loadParam argument, so a
            // parameterless call such as the reload message handler's goes through with the stored
            // parameter.
            await base.ReLoadAsync(LoadParam, caller);
        }
        public override void InitMessaging([CallerMemberName] string caller = "")
        {
            base.InitMessaging(caller);

            // Handlers register on the MessagingManager singleton; Dispose unregisters both
            // message types from the same service.
            MessagingService = MessagingManager.Instance;

            MessagingService.RegisterMessage<DataReloadRequestMessageWithTarget<MenuType>>(this, async (recipient, message) =>
            {
                LogUtil.AddLog($"recipient={recipient} / sender={message.Sender} / message={message} / ClassInstanceID={ClassInstanceID}");
                // Reloads only when the message's target list names this menu type; messages aimed
                // at other menus are ignored.
                if (message is not null && message.TargetList.Contains(MenuType.검침값SNS알림관리_전송이력))
                {
                    await ReLoadAsync();
                }
            });

            // Multi-selection messages are received and logged only; they do not change this
            // screen.
            MessagingService.RegisterMessage<MultiItemsSelectedMessage<SuyonggaTotalInfoDtoViewModel, MenuType>>(this, async (recipient, message) =>
            {
                LogUtil.AddLog($"recipient={recipient} / sender={message.Sender} / message={message} / ClassInstanceID={ClassInstanceID}");
            });
        }
        /// <summary>
        /// Disposes first so handlers and message registrations are removed before the base tears
        /// the view model down.
        /// </summary>
        public override void Destroyed()
        {
            Dispose();
            base.Destroyed();
        }
        protected override void OnCloseRequested()
        {
            base.OnCloseRequested();
        }
        protected override void Dispose(bool disposing)
        {
            // The cleanup runs only on the first explicit dispose; base.Dispose is called on every
            // path.
            if (!disposedValue)
            {
                if (disposing)
                {
                    WeakEventManager<ItemsControlViewModel<MeteringSnsNotificationManagementQueryParameterDtoViewModel, MeteringSnsNotificationInfoDtoViewModel>, RunResultEventArgs>.RemoveHandler(MeteringSnsNotiSendHistoryListVM, "RunCompleted", RunCompleted);
                    WeakEventManager<ItemsControlViewModel<MeteringSnsNotificationManagementQueryParameterDtoViewModel, MeteringSnsNotificationInfoDtoViewModel>, EventArgs>.RemoveHandler(MeteringSnsNotiSendHistoryListVM, "ItemsLoaded", ItemsLoaded);
                    WeakEventManager<ItemsControlViewModel<MeteringSnsNotificationManagementQueryParameterDtoViewModel, MeteringSnsNotificationInfoDtoViewModel>, NotifyCollectionChangedEventArgs>.RemoveHandler(MeteringSnsNotiSendHistoryListVM, "ItemCollectionChanged", ItemCollectionChanged);
                    WeakEventManager<ItemsControlViewModel<MeteringSnsNotificationManagementQueryParameterDtoViewModel, MeteringSnsNotificationInfoDtoViewModel>, ItemsControlViewModel<MeteringSnsNotificationManagementQueryParameterDtoViewModel, MeteringSnsNotificationInfoDtoViewModel>.ItemSelectionChangedEventArgs>.RemoveHandler(MeteringSnsNotiSendHistoryListVM, "ItemSelectionChanged", ItemSelectionChanged);
                    WeakEventManager<ItemsControlViewModel<MeteringSnsNotificationManagementQueryParameterDtoViewModel, MeteringSnsNotificationInfoDtoViewModel>, ItemsControlViewModel<MeteringSnsNotificationManagementQueryParameterDtoViewModel, MeteringSnsNotificationInfoDtoViewModel>.ItemSelectionChangedEventArgs>.RemoveHandler(MeteringSnsNotiSendHistoryListVM, "ItemCheckedChanged", ItemCheckedChanged);
                    WeakEventManager<ItemsControlViewModel<MeteringSnsNotificationManagementQueryParameterDtoViewModel, MeteringSnsNotificationInfoDtoViewModel>, ItemsControlViewModel<MeteringSnsNotificationManagementQueryParameterDtoViewModel, MeteringSnsNotificationInfoDtoViewModel>.CellSelectionChangedEventArgs>.RemoveHandler(MeteringSnsNotiSendHistoryListVM, "SelectedCellCollectionChanged", SelectedCellCollectionChanged);

                    WeakEventManager<ItemsControlViewModel<MeteringSnsNotificationManagementQueryParameterDtoViewModel, MeteringSnsNotificationInfoDtoViewModel>, ItemsControlViewModel<MeteringSnsNotificationManagementQueryParameterDtoViewModel, MeteringSnsNotificationInfoDtoViewModel>.CellDoubleClickEventArgs>.RemoveHandler(MeteringSnsNotiSendHistoryListVM, "CellDoubleClick", CellDoubleClick);

                    // Both message types registered in InitMessaging are removed for this
                    // recipient, so messages sent after disposal no longer reach it.
                    MessagingService!.UnregisterAllMessages<DataReloadRequestMessageWithTarget<MenuType>>(this);
                    MessagingService!.UnregisterAllMessages<MultiItemsSelectedMessage<SuyonggaTotalInfoDtoViewModel, MenuType>>(this);
                }
            }
            base.Dispose(disposing);
        }
        /// <summary>
        /// Runs the first page of the current query inside the progress wrapper; a parameter of the
        /// wrong type produces an error alert instead.
        /// </summary>
        public async Task QueryAsync(object? loadParam)
        {
            try
            {
                // LogStr is cleared first so only errors from this call are reported below.
                LogStr = "";
                if (loadParam is MeteringSnsNotificationManagementQueryParameterDtoViewModel vm)
                {
                    await RunActionInProgressAsync(async (progress) =>
                    {
                        LogUtil.AddLog($" (ThreadId: {Thread.CurrentThread.ManagedThreadId} / IsBackground: {Thread.CurrentThread.IsBackground})", LogType.DEBUG);

                        progress?.Report(Res.common_Begin ?? "");

                        // The grid query always starts at page 1 with 100 rows, using
                        // QueryParameterVM, not the vm matched above, and AsAsync set to false.
                        var curParam = new PaginationQueryItemViewModel<MeteringSnsNotificationManagementQueryParameterDtoViewModel>(PageMoveType.DesignatedPage, 0, 1, 100, QueryParameterVM!)
                        {
                            AsAsync = false,
                        };
                        LastPageQueryParam = curParam;

                        // Task.Run only covers the synchronous Execute call; whatever the command
                        // does afterwards is reported back through the list events such as
                        // RunCompleted and ItemsLoaded.
                        await Task.Run(() =>
                        {
                            MeteringSnsNotiSendHistoryListVM!.PageQueryCommand!.Execute(LastPageQueryParam);
                        });

                        progress?.Report(Res.common_End ?? "");
                    }, Res.common_OnQuery);
                }
                else
                {
                    var str = $"loadParam type mismatch: {loadParam}";
                    // LogStr was cleared at the start of this method, so in practice it ends up
                    // holding only this message.
                    LogStr = (string.IsNullOrWhiteSpace(LogStr) ? str : LogStr + "\r\n---------------\r\n" + str) ?? "";
                }

                if (!string.IsNullOrWhiteSpace(LogStr))
                {
                    IsBusy = false;
                    LogUtil.AddLog(LogStr, LogType.ERROR);
                    DialogManager.Alert(Overlay!, LogStr);
                }
            }
            catch (Exception ex)
            {
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);
                IsBusy = false;
            }
            finally
            {
                LogStr = "";
                // IsBusy and LogStr are reset on every exit path, so a later LoadAsync check on
                // LogStr sees an empty value after a query.
                IsBusy = false;
            }
        }
        /// <summary>
        /// Reports a failed list query to the user; successful runs are only logged.
        /// </summary>
        private void RunCompleted(object? sender, RunResultEventArgs e)
        {
            LogUtil.AddLog($"RunCompleted /  ThreadId={Thread.CurrentThread.ManagedThreadId} / IsBackground={Thread.CurrentThread.IsBackground}");

            var runResult = e.RunResult;
            if (!runResult.IsSuccess)
            {
                string? errLog = runResult.Reason;

                // The alert with the failure reason is posted through BeginInvoke rather than
                // shown inline.
                BeginInvoke(() =>
                {
                    DialogManager.Alert(Overlay!, errLog);
                });
            }
        }
        /// <summary>
        /// Runs after the list loads a page: it keeps LastPageQueryParam in step with the parameter
        /// the list used and shows the loaded row count.
        /// </summary>
        private void ItemsLoaded(object? sender, EventArgs e)
        {
            LogUtil.AddLog($"ItemsLoaded / {MeteringSnsNotiSendHistoryListVM!.SelectionMode} /  ThreadId={Thread.CurrentThread.ManagedThreadId} / IsBackground={Thread.CurrentThread.IsBackground}");

            if (MeteringSnsNotiSendHistoryListVM != null)
            {
                var newItemsCount = MeteringSnsNotiSendHistoryListVM.Items.Count();

                if (MeteringSnsNotiSendHistoryListVM.PageQueryDelegateParameter != null)
                {
                    LastPageQueryParam = MeteringSnsNotiSendHistoryListVM.PageQueryDelegateParameter;
                }

                // The info text shows the number of rows now in the list, followed by
                // "AttachedData" when the list has attached data and nothing when it has none.
                MeteringSnsNotiSendHistoryListVM.PaginationInfo = $"신규 데이터 로드: {newItemsCount}항목 / {(MeteringSnsNotiSendHistoryListVM.AttachedData is not null ? "AttachedData" : null)} ";
            }
        }
        private void ItemCollectionChanged(object? sender, NotifyCollectionChangedEventArgs e)
        {
            var cv = MeteringSnsNotiSendHistoryListVM!.ItemCollectionView;
            if (cv != null)
            {
                LogUtil.AddLog($"ItemCollectionChanged / Total Count: {cv.Count} / Action: {e.Action} / OldItems: {e.OldItems?.Count} / NewItems: {e.NewItems?.Count} / ThreadId={Thread.CurrentThread.ManagedThreadId} / IsBackground={Thread.CurrentThread.IsBackground}");
            }
        }
        /// <summary>
        /// Only the first selected row is used: it becomes SelectedMeteringSnsNotiItem, its
        /// customer info is written into the query parameters' selected customer, and its name and
        /// send result are shown in PaginationInfo.
        /// </summary>
        private void ItemSelectionChanged(object? sender, ItemsControlViewModel<MeteringSnsNotificationManagementQueryParameterDtoViewModel, MeteringSnsNotificationInfoDtoViewModel>.ItemSelectionChangedEventArgs e)
        {
            LogUtil.AddLog($"ItemSelectionChanged / {MeteringSnsNotiSendHistoryListVM!.SelectionMode} / {e.Items.Count()} / ThreadId={Thread.CurrentThread.ManagedThreadId} / IsBackground={Thread.CurrentThread.IsBackground}");

            var item = e.Items.FirstOrDefault();
            if (item != null)
            {
                MeteringSnsNotiSendHistoryListVM!.PaginationInfo = $"{item.Payload.SuyonggaName}/{item.Payload.SendResult}";
                SelectedMeteringSnsNotiItem = item.Payload;

                QueryParameterVM!.SelectedSuyongga.SuyonggaInfo = SelectedMeteringSnsNotiItem!.SuyonggaInfo;
            }
        }
        private void ItemCheckedChanged(object? sender, ItemsControlViewModel<MeteringSnsNotificationManagementQueryParameterDtoViewModel, MeteringSnsNotificationInfoDtoViewModel>.ItemSelectionChangedEventArgs e)
        {
            LogUtil.AddLog($"ItemCheckedChanged / {e.Items.Count()} / ManagedThreadId={Thread.CurrentThread.ManagedThreadId}  / IsBackground={Thread.CurrentThread.IsBackground}");

            // Shows the names of all checked rows, joined with commas, using the AggregatedPrint
            // arguments given here.
            MeteringSnsNotiSendHistoryListVM!.PaginationInfo = $"{MeteringSnsNotiSendHistoryListVM.CheckedItems.Select(i => i.Payload.SuyonggaName).AggregatedPrint(false, ",", 1, "항목")}";
        }
        /// <summary>
        /// Tracks the grid's current cell. In cell-selection mode the row of that cell becomes the
        /// selected item, and an invalid current cell leaves rowitem null, so the selection is
        /// cleared.
        /// </summary>
        private void SelectedCellCollectionChanged(object? sender, ItemsControlViewModel<MeteringSnsNotificationManagementQueryParameterDtoViewModel, MeteringSnsNotificationInfoDtoViewModel>.CellSelectionChangedEventArgs e)
        {
            LogUtil.AddLog($"SelectedCellCollectionChanged / {MeteringSnsNotiSendHistoryListVM!.SelectionMode} / {MeteringSnsNotiSendHistoryListVM!.SelectionUnit} / {e.Cells.Count()} / ThreadId={Thread.CurrentThread.ManagedThreadId} / IsBackground={Thread.CurrentThread.IsBackground}");

            //Begin 현재선택항목 
            int displayIndex = -1;
            bool frozen = false;
            string? displayname = null;
            SelectableItemViewModel<MeteringSnsNotificationInfoDtoViewModel>? rowitem = null;
            {
                var curCell = MeteringSnsNotiSendHistoryListVM.CurrentCell;
                if (curCell.IsValid)
                {
                    var col = curCell.Column;
                    var item = curCell.Item as SelectableItemViewModel<MeteringSnsNotificationInfoDtoViewModel>;

                    rowitem = item;
                    frozen = col.IsFrozen;
                    displayIndex = col.DisplayIndex;
                    // Columns without a header are logged as "TemplateCol".
                    displayname = col.Header?.ToString() ?? "TemplateCol";
                    LogUtil.AddLog($"Selected DataGridCell:  displayIndex={displayIndex} / displanName={displayname} / isFrozen={frozen}");
                }
            }
            //End 현재선택항목 

            if (MeteringSnsNotiSendHistoryListVM.SelectionUnit == DataGridSelectionUnit.Cell)
            {
                SelectedMeteringSnsNotiItem = rowitem?.Payload;
            }
        }
        /// <summary>
        /// Double-clicks are only logged, with the first clicked cell's column details and the
        /// row's customer name; nothing is opened or changed.
        /// </summary>
        private async void CellDoubleClick(object? sender, ItemsControlViewModel<MeteringSnsNotificationManagementQueryParameterDtoViewModel, MeteringSnsNotificationInfoDtoViewModel>.CellDoubleClickEventArgs e)
        {
            LogUtil.AddLog($"CellDoubleClick / {MeteringSnsNotiSendHistoryListVM!.SelectionMode} / {MeteringSnsNotiSendHistoryListVM!.SelectionUnit} / {e.Cells.Count()} / ThreadId={Thread.CurrentThread.ManagedThreadId} / IsBackground={Thread.CurrentThread.IsBackground}");

            {
                var item = e.RowItem;
                {
                    var cell = e.Cells.FirstOrDefault();
                    if (cell.IsValid)
                    {
                        var col = cell.Column;

                        var frozen = col.IsFrozen;
                        var displayIndex = col.DisplayIndex;
                        var displayname = col.Header ?? "TemplateCol";

                        LogUtil.AddLog($"Selected Cell By DoubleClick:  displayIndex={displayIndex} / displanName={displayname} / isFrozen={frozen}");
                    }
                }
                {
                    if (item != null)
                    {
                        LogUtil.AddLog($"Selected RowItem By DoubleClick:  SuyName={item?.SuyonggaName}");
                    }
                }
            }
        }
    }
}
