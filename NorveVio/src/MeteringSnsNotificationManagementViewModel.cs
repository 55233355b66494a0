/*
 * Backs a dialog that lists metering SNS notification history, filters and queries it page by
 * page, exports it to Excel, opens the related history and target screens, and requests resends.
 * The constructor first builds a query-parameter view model and gives its first filter item a
 * default seven-day window. It then builds the list view model, points its paging at
 * MainVM.DataQueryMeteringSnsNotiHistory and subscribes weakly to its events. Selection and check
 * handlers copy the chosen rows into QueryParameterVM, which every query uses and the other menus
 * receive. Dispose(bool) removes the subscriptions and message registrations and releases the
 * child view models.
 */
using LanvoRix;
using FensaTia;
using EldaVio;
using ObvoTo;
using DorleZo;
using CommunityToolkit.Mvvm.Input;
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Data;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;

namespace NorveVio
{
    /// <summary>
    /// Owns QueryParameterVM and MeteringSnsNotiHistoryListVM for its whole lifetime: both are
    /// created in the constructor and set to null in Dispose(bool), so code that can run after
    /// disposal must allow for null.
    /// </summary>
    public class MeteringSnsNotificationManagementViewModel : DialogViewModel
    {
        /// <summary>
        /// parentViewModel goes straight to the base; MainVM comes from the ViewModelMain
        /// singleton, so that instance and its AppConfig must exist before this dialog is
        /// constructed.
        /// </summary>
        public MeteringSnsNotificationManagementViewModel(ViewModelBase parentViewModel = null) : base(parentViewModel)
        {
            WhoAmI = "검침값SNS알림관리 VM";
            MainVM = ViewModelMain.Instance;
            UserInfo = MainVM.AppConfig.UserInfo;
            TitleText = FensaTia.Localization.Res.common_MeteringSnsNotiManagement;

            // Reading QueryCommand and ExcelExportCommand here creates them lazily, so the
            // parameter view model's buttons run this view model's OnQuery and OnExcelExport.
            QueryParameterVM = new MeteringSnsNotificationManagementQueryParameterDtoViewModel(this)
            {
                QueryCommand = QueryCommand,
                ExcelExportCommand = ExcelExportCommand,
            };

            // The filter is reset before the defaults below are set, so the reset cannot undo
            // them; only the first filter item is configured, and with no items the date defaults
            // are skipped entirely.
            QueryParameterVM.QueryFilterVM.ResetFilter();
            QueryParameterVM.QueryFilterVM.HasMoreFilters = false;
            var filterP1 = QueryParameterVM.QueryFilterVM.QueryFilterItems.FirstOrDefault();
            if (filterP1 != null)
            {
                // The send-result filter is hidden, and the date filter is switched on and left
                // editable because UseDateFixed is false.
                filterP1.IsSnsNotiSendResultVisible = false;

                filterP1.UseDateFixed = false;
                filterP1.UseDate = true;

                //종료일 오늘로, 이전 '일주일'
                var toDay = DateTime.Now.EndOfDay();
                // The selectable range reaches DayRangeMax days back from the toDay value; with a
                // DayRangeMax of 90, for example, dates up to 90 days back can be picked while the
                // initial selection below starts only 7 days back.
                filterP1.DateTimeRangeStart = toDay - TimeSpan.FromDays(filterP1.DayRangeMax);
                filterP1.DateTimeRangeEnd = toDay.EndOfDay();
                // The values are copied down a chain, so InitDateTimeStart/End, StartDate/EndDate
                // and the UseDateDefualtStartDate1/EndDate1 pair all begin with the same seven-day
                // window ending at toDay.
                filterP1.InitDateTimeStart = toDay - TimeSpan.FromDays(7);
                filterP1.InitDateTimeEnd = filterP1.DateTimeRangeEnd;
                filterP1.StartDate = filterP1.InitDateTimeStart;
                filterP1.EndDate = filterP1.InitDateTimeEnd;
                filterP1.UseDateDefualtStartDate1 = filterP1.StartDate;
                filterP1.UseDateDefualtEndDate1 = filterP1.EndDate;
            }

            if (MeteringSnsNotiHistoryListVM == null)
            {

                // Each row shows SuyonggaName and takes RegisterUser as its category text; paging
                // goes to MainVM.DataQueryMeteringSnsNotiHistory, the same method the full Excel
                // export calls directly.
                MeteringSnsNotiHistoryListVM = new ItemsControlViewModel<MeteringSnsNotificationManagementQueryParameterDtoViewModel, MeteringSnsNotificationHistoryInfoDtoViewModel>(this)
                {
                    IsTitleVisible = false,
                    GetItemDisplayNameDelegate = item => item.SuyonggaName,
                    GetItemCategoryDelegate = item => $"{item.RegisterUser}",
                    PageQueryDelegate = MainVM.DataQueryMeteringSnsNotiHistory,
                };

                // Client-side filter over the loaded rows: a null, empty or whitespace keyword
                // lets every row through; otherwise a row passes when its SuyonggaName contains
                // the keyword, case ignored, so "AB" matches a name containing "ab". Objects of
                // any other type pass.
                MeteringSnsNotiHistoryListVM.Filter = obj =>
                {

                    if (obj is MeteringSnsNotificationHistoryInfoDtoViewModel item)
                    {
                        var keyword = MeteringSnsNotiHistoryListVM.SearchKeyword;
                        if (string.IsNullOrWhiteSpace(keyword))
                        {
                            return true;
                        }
                        keyword = keyword.ToLower();
                        return item.SuyonggaName.ToLower().Contains(keyword);
                    }
                    return true;
                };

                // LoadAsync is started without being awaited, because a constructor cannot await;
                // what it loads is seen later through the list's events.
                MeteringSnsNotiHistoryListVM.InitiaizeVM();
                MeteringSnsNotiHistoryListVM.LoadAsync();

                // WeakEventManager holds this view model only weakly, so the list view model does
                // not keep it alive; the same seven subscriptions are removed one by one in
                // Dispose(bool), and the two lists must be kept in step.
                WeakEventManager<ItemsControlViewModel<MeteringSnsNotificationManagementQueryParameterDtoViewModel, MeteringSnsNotificationHistoryInfoDtoViewModel>, RunResultEventArgs>.AddHandler(MeteringSnsNotiHistoryListVM, nameof(MeteringSnsNotiHistoryListVM.RunCompleted), RunCompleted);
                WeakEventManager<ItemsControlViewModel<MeteringSnsNotificationManagementQueryParameterDtoViewModel, MeteringSnsNotificationHistoryInfoDtoViewModel>, EventArgs>.AddHandler(MeteringSnsNotiHistoryListVM, nameof(MeteringSnsNotiHistoryListVM.ItemsLoaded), ItemsLoaded);
                WeakEventManager<ItemsControlViewModel<MeteringSnsNotificationManagementQueryParameterDtoViewModel, MeteringSnsNotificationHistoryInfoDtoViewModel>, NotifyCollectionChangedEventArgs>.AddHandler(MeteringSnsNotiHistoryListVM, nameof(MeteringSnsNotiHistoryListVM.ItemCollectionChanged), ItemCollectionChanged);
                WeakEventManager<ItemsControlViewModel<MeteringSnsNotificationManagementQueryParameterDtoViewModel, MeteringSnsNotificationHistoryInfoDtoViewModel>, ItemsControlViewModel<MeteringSnsNotificationManagementQueryParameterDtoViewModel, MeteringSnsNotificationHistoryInfoDtoViewModel>.ItemSelectionChangedEventArgs>.AddHandler(MeteringSnsNotiHistoryListVM, nameof(MeteringSnsNotiHistoryListVM.ItemSelectionChanged), ItemSelectionChanged);
                WeakEventManager<ItemsControlViewModel<MeteringSnsNotificationManagementQueryParameterDtoViewModel, MeteringSnsNotificationHistoryInfoDtoViewModel>, ItemsControlViewModel<MeteringSnsNotificationManagementQueryParameterDtoViewModel, MeteringSnsNotificationHistoryInfoDtoViewModel>.ItemSelectionChangedEventArgs>.AddHandler(MeteringSnsNotiHistoryListVM, nameof(MeteringSnsNotiHistoryListVM.ItemCheckedChanged), ItemCheckedChanged);
                WeakEventManager<ItemsControlViewModel<MeteringSnsNotificationManagementQueryParameterDtoViewModel, MeteringSnsNotificationHistoryInfoDtoViewModel>, ItemsControlViewModel<MeteringSnsNotificationManagementQueryParameterDtoViewModel, MeteringSnsNotificationHistoryInfoDtoViewModel>.CellSelectionChangedEventArgs>.AddHandler(MeteringSnsNotiHistoryListVM, nameof(MeteringSnsNotiHistoryListVM.SelectedCellCollectionChanged), SelectedCellCollectionChanged);
                WeakEventManager<ItemsControlViewModel<MeteringSnsNotificationManagementQueryParameterDtoViewModel, MeteringSnsNotificationHistoryInfoDtoViewModel>, ItemsControlViewModel<MeteringSnsNotificationManagementQueryParameterDtoViewModel, MeteringSnsNotificationHistoryInfoDtoViewModel>.CellDoubleClickEventArgs>.AddHandler(MeteringSnsNotiHistoryListVM, nameof(MeteringSnsNotiHistoryListVM.CellDoubleClick), CellDoubleClick);

                // Null unless the list already has a selected item; after this the selection and
                // cell handlers keep it current.
                SelectedMeteringSnsNotiHistoryItem = MeteringSnsNotiHistoryListVM.SelectedItem?.Payload;
            }
        }


        #region ======= properties =======

        /// <summary>
        /// Set from the singleton in the constructor and set to null in Dispose(bool); queries,
        /// exports and resends all go through it.
        /// </summary>
        public ViewModelMain MainVM { get; set; }
        public UserItemInfo UserInfo { get; set; }
        public SettingByMenu MenuSetting { get; set; }



        MeteringSnsNotificationManagementQueryParameterDtoViewModel _queryParameterVM;
        /// <summary>
        /// Filter state shared by queries, exports and the menus opened from this dialog; the
        /// selection handlers write SelectedSuyongga.SuyonggaInfo and CheckedSuyonggaList into it.
        /// </summary>
        public MeteringSnsNotificationManagementQueryParameterDtoViewModel QueryParameterVM
        {
            get => _queryParameterVM;
            set => SetProperty(ref _queryParameterVM, value);
        }

        ItemsControlViewModel<MeteringSnsNotificationManagementQueryParameterDtoViewModel, MeteringSnsNotificationHistoryInfoDtoViewModel> _meteringSnsNotiHistoryListVM;
        /// <summary>
        /// Rows in this list are wrapped, so code reaches the
        /// MeteringSnsNotificationHistoryInfoDtoViewModel of a row through its Payload.
        /// </summary>
        public ItemsControlViewModel<MeteringSnsNotificationManagementQueryParameterDtoViewModel, MeteringSnsNotificationHistoryInfoDtoViewModel> MeteringSnsNotiHistoryListVM
        {
            get => _meteringSnsNotiHistoryListVM;
            set => SetProperty(ref _meteringSnsNotiHistoryListVM, value);
        }

        MeteringSnsNotificationHistoryInfoDtoViewModel _selectedMeteringSnsNotiHistoryItem;
        /// <summary>
        /// The row last picked, either by row selection or, in cell selection mode, by the current
        /// cell; Dispose(bool) disposes it.
        /// </summary>
        public MeteringSnsNotificationHistoryInfoDtoViewModel SelectedMeteringSnsNotiHistoryItem
        {
            get => _selectedMeteringSnsNotiHistoryItem;
            set => SetProperty(ref _selectedMeteringSnsNotiHistoryItem, value);
        }


        /// <summary>
        /// Row buffer for the Excel export: each dictionary is one row, filled by
        /// ExcelConvertManager.FixColumnAdd. OnExcelExport replaces it with a new list at the start
        /// of every export, so no rows carry over from an earlier export.
        /// </summary>
        List<Dictionary<string, string>> _dics = new List<Dictionary<string, string>> { };
        public List<Dictionary<string, string>> dics
        {
            get => _dics;
            set => SetProperty(ref _dics, value);
        }

        PaginationQueryItemViewModel<MeteringSnsNotificationManagementQueryParameterDtoViewModel> _lastPageQueryParam;
        /// <summary>
        /// Page request of the latest query: QueryAsync sets it before running the page command,
        /// and ItemsLoaded replaces it with the parameter the list actually used.
        /// </summary>
        public PaginationQueryItemViewModel<MeteringSnsNotificationManagementQueryParameterDtoViewModel> LastPageQueryParam
        {
            get => _lastPageQueryParam;
            set => SetProperty(ref _lastPageQueryParam, value);
        }

        #endregion ======= properties =======


        /// <summary>
        /// Each command is created on first access through ??=; its backing field is declared
        /// beside its handlers.
        /// </summary>
        public ICommand ExcelExportCommand => _excelExportCommand ??= new RelayCommand<object>(OnExcelExport, CanExcelExport);
        public ICommand QueryCommand => _queryCommand ??= new RelayCommand<object>(OnQuery, CanQuery);
        public ICommand SnsNotiSendHistoryCommand => _snsNotiSendHistoryCommand ??= new RelayCommand<object>(OnSnsNotiSendHistory, CanSnsNotiSendHistory);
        public ICommand SnsNotiTargetManagementCommand => _snsNotiTargetManagementCommand ??= new RelayCommand<object>(OnSnsNotiTargetManagement, CanSnsNotiTargetManagement);
        public ICommand ReSendAllSnsNotiCommand => _reSendAllSnsNotiCommand ??= new RelayCommand<object>(OnReSendAllSnsNoti, CanReSendAllSnsNoti);
        /// <summary>
        /// Its CanExecute needs the command parameter to be a non-empty collection of history rows,
        /// while the five other commands declared here can always execute.
        /// </summary>
        public ICommand ReSendPartialSnsNotiCommand => _reSendPartialSnsNotiCommand ??= new RelayCommand<object>(OnReSendPartialSnsNoti, CanReSendPartialSnsNoti);

        #region ======= command functions =======


        public override bool CanManualView(object obj) => base.CanManualView(obj);
        /// <summary>
        /// Runs the base behaviour, then opens the MANUAL_WEB menu with ManualLinkUrl.
        /// </summary>
        public override void OnManualView(object obj)
        {
            base.OnManualView(obj);
            Overlay.RequestMenu(MenuType.MANUAL_WEB, null, false, null, default, ManualLinkUrl);
        }


        RelayCommand<object> _excelExportCommand;
        bool CanExcelExport(object obj) => true;
        /// <summary>
        /// async void so it can serve as a command handler; the try/catch logs any exception,
        /// because one that escapes an async void method reaches no caller.
        /// </summary>
        async void OnExcelExport(object obj)
        {
            try
            {
                if (!CanExcelExport(obj))
                {
                    return;
                }
                // An empty list ends the export with a toast before any dialog opens; the toast is
                // not awaited.
                if (0 == MeteringSnsNotiHistoryListVM.Items.Count)
                {
                    ToastAsync("조회된 이력정보가 없습니다.", NotiLevel.NORMAL);
                    return;
                }
                LogUtil.AddLog($"{FensaTia.Localization.Res.common_Excel} 내보내기: obj={obj}");

                dics = new List<Dictionary<string, string>> { };

                // Three-choice dialog: a DialogReturnType.OK result takes the branch that writes
                // only the rows already loaded, APPLY takes the branch that re-queries every page,
                // and any other result ends the method without writing a file.
                var exportType = DialogManager.ConfirmAlt(Overlay, NorveVio.Localization.Res.app_ExcelExportTypeQuestion, null, false, false, false, new List<string> { "현재", "전체", "취소" }, null, MessageBoxIconType.INFO);

                if (exportType.Value == DialogReturnType.OK)
                {
                    // With no path chosen the export stops before any progress work begins.
                    var filepath = UtilExcel.OpenExcelSaveDialog("검침값SNS알림관리_현재");
                    if (string.IsNullOrEmpty(filepath))
                    {
                        return;
                    }
                    await RunActionInProgressAsync(async (progress) =>
                    {
                        LogUtil.AddLog($"RunActionInProgressAsync:  (ThreadId: {Thread.CurrentThread.ManagedThreadId} / IsBackground: {Thread.CurrentThread.IsBackground})", LogType.DEBUG);
                        progress?.Report(FensaTia.Localization.Res.common_Excel + ": " + FensaTia.Localization.Res.common_Begin);
                        // Only the rows held in Items right now are converted, the same collection
                        // the empty check looked at; the loop runs on the thread pool and is
                        // awaited before the table is built from dics.
                        await Task.Run(() =>
                        {
                            foreach (var item in MeteringSnsNotiHistoryListVM.Items.Select(c => c.Payload))
                            {
                                Dictionary<string, string> dicMeterInfo = new Dictionary<string, string> { };

                                ExcelConvertManager.FixColumnAdd(MenuType.검침값SNS알림관리, dicMeterInfo, item);

                                dics.Add(dicMeterInfo);
                            }
                        });
                        DataTable dt = UtilExcel.ConvertToDataTable(dics);

                        UtilExcel.PagingExcelExport(filepath, "검침값SNS알림관리", null, dt);

                        progress?.Report(FensaTia.Localization.Res.common_Excel + ": " + FensaTia.Localization.Res.common_End);
                    },
                    message: "");
                }
                else if (exportType.Value == DialogReturnType.APPLY)
                {
                    var filepath = UtilExcel.OpenExcelSaveDialog("검침값SNS알림관리_전체");
                    if (string.IsNullOrEmpty(filepath))
                    {
                        return;
                    }
                    await RunActionInProgressAsync(async (progress) =>
                    {
                        LogUtil.AddLog($"RunActionInProgressAsync:  (ThreadId: {Thread.CurrentThread.ManagedThreadId} / IsBackground: {Thread.CurrentThread.IsBackground})", LogType.DEBUG);
                        progress?.Report(FensaTia.Localization.Res.common_Begin ?? "");

                        // Page count for 500-row pages, rounded up from the total the last query
                        // reported: a total of 1201 gives Ceiling(2.402) = 3 requests for pages 1
                        // to 3, the last returning up to 201 rows. A total of 0 gives 0 pages, so
                        // the loop is skipped and an empty buffer is converted.
                        int totalpage = (int)Math.Ceiling(MeteringSnsNotiHistoryListVM.TotalItemsCount / 500.0);

                        foreach (var c in Enumerable.Range(1, totalpage))
                        {

                            // Each page is requested with QueryParameterVM as it stands now, so
                            // the full export follows the current filters and not a copy taken at
                            // the last query.
                            PaginationQueryItemViewModel<MeteringSnsNotificationManagementQueryParameterDtoViewModel> pageQueryParam = new PaginationQueryItemViewModel<MeteringSnsNotificationManagementQueryParameterDtoViewModel>(PageMoveType.DesignatedPage, 0, c, 500, QueryParameterVM)
                            {
                                AsAsync = true,
                            };

                            // The progress text gives the page being fetched and the total, such
                            // as 2/3.
                            progress?.Report($"엑셀 출력자료 조회중 {c}/{totalpage}");

                            // This calls MainVM directly instead of the list's page command, so
                            // the grid's loaded items and LastPageQueryParam are not touched.
                            DataQueryResult<PaginationQueryResultItemViewModel<MeteringSnsNotificationHistoryInfoDtoViewModel>> queryResult = await MainVM.DataQueryMeteringSnsNotiHistory(pageQueryParam);

                            // A failed page stops the export with an alert, and no file is written.
                            if (queryResult.QueryResult.IsSuccess)
                            {
                                var listResult = queryResult.ResultData.Items;

                                LogUtil.AddLog("End Excel Export 서버조회종료 / 가공시작: " + DateTime.Now.ToString("HH:mm:ss") + ")", LogType.ERROR);

                                // An empty page adds no rows but does not stop the loop.
                                if (!listResult.IsNullOrEmpty())
                                {
                                    // Rows are added in page order; each Task.Run is awaited
                                    // before the next page is requested, so only one thread adds
                                    // to dics at a time.
                                    await Task.Run(() =>
                                    {
                                        foreach (var item in listResult)
                                        {
                                            Dictionary<string, string> dicMeterInfo = new Dictionary<string, string> { };

                                            ExcelConvertManager.FixColumnAdd(MenuType.검침값SNS알림관리, dicMeterInfo, item);

                                            dics.Add(dicMeterInfo);
                                        }
                                    });

                                }
                            }
                            else
                            {
                                // The error text joins the query's ErrorLog with its result code,
                                // error code display and reason; the alert goes through
                                // BeginInvoke, as in RunCompleted, and names the failing page
                                // against the total.
                                var errLog = $"{queryResult.ErrorLog}\r\n- {queryResult.QueryResult.ResultCode}({FensaTia.Localization.Res.common_ErrorCode}: {queryResult.QueryResult.ResultErrorCodeDisplay})\r\n- {queryResult.QueryResult.Reason}";
                                LogUtil.AddLog(errLog, LogType.ERROR);
                                BeginInvoke(() => DialogManager.Alert(Overlay, $"엑셀 출력자료 조회 실패 {c}/{totalpage}\r\n{errLog}"));
                                return;
                            }

                            // A fixed 100 ms pause after every successful page query, so 20 pages
                            // add about two seconds to the export.
                            await Task.Delay(TimeSpan.FromMilliseconds(100));
                        }

                        progress?.Report("엑셀파일로 저장중...");

                        await Task.Delay(TimeSpan.FromMilliseconds(10));

                        // The buffer gathered across all pages becomes a single DataTable and is
                        // written in one call to AllRowExcelExport.
                        DataTable dt = await UtilExcel.ConvertToDataTableAsync(dics);
                        await UtilExcel.AllRowExcelExport(dt, filepath, "검침값SNS알림관리");
                    },
                    message: "");
                }
            }
            catch (Exception e)
            {
                LogUtil.AddLog($"{e.GetType()}\r\n{e.Message}\r\n{e.StackTrace}", LogType.ERROR);
            }
        }

        RelayCommand<object> _queryCommand;
        bool CanQuery(object obj) => true;
        /// <summary>
        /// Always queries with this dialog's own QueryParameterVM; the command parameter is only
        /// logged.
        /// </summary>
        async void OnQuery(object obj)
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
            catch (Exception e)
            {
                LogUtil.AddLog($"{e.GetType()}\r\n{e.Message}\r\n{e.StackTrace}", LogType.ERROR);
            }
        }

        RelayCommand<object> _snsNotiSendHistoryCommand;
        bool CanSnsNotiSendHistory(object obj) => true;
        /// <summary>
        /// Opens the send-history menu in every branch where the list exists; the branches differ
        /// only in whether the filter is cleared first. Exactly one checked row that has
        /// SuyonggaInfo keeps the filter as it is; no checked row, several, or one without
        /// SuyonggaInfo resets the first filter item.
        /// </summary>
        async void OnSnsNotiSendHistory(object obj)
        {
            try
            {
                if (!CanSnsNotiSendHistory(obj))
                {
                    return;
                }
                LogUtil.AddLog($"전송이력: obj={obj}");


                if (MeteringSnsNotiHistoryListVM != null)
                {
                    // 선택된 항목이 있는지 확인
                    if (!MeteringSnsNotiHistoryListVM.CheckedRawItems.IsNullOrEmpty())
                    {
                        MeteringSnsNotificationHistoryInfoDtoViewModel item = MeteringSnsNotiHistoryListVM.CheckedRawItems?.FirstOrDefault();
                        // Count() walks CheckedRawItems again; with two checked rows this test
                        // fails and the else branch resets the filter even though FirstOrDefault
                        // found a row.
                        if (item != null && item.SuyonggaInfo != null && MeteringSnsNotiHistoryListVM.CheckedRawItems?.Count() == 1)
                        {
                            await Overlay.RequestMenu(MenuType.검침값SNS알림관리_전송이력, null, false, null, default, this.QueryParameterVM);
                        }
                        else
                        {
                            var filter =  QueryParameterVM.QueryFilterVM.QueryFilterItems.FirstOrDefault();
                            if (filter != null)
                            {
                                // The region falls back to the first SiGunGuList entry, or null if
                                // that list is empty, and the customer number, management number,
                                // name and receive-number fields are cleared, so the opened menu
                                // is not narrowed to one entry.
                                filter.SelectedSiGunGu = filter.SiGunGuList.FirstOrDefault();
                                filter.SuyonggaCustomerNumber = null;
                                filter.SuyonggaManagementNumber = null;
                                filter.SuyonggaName = null;
                                filter.SnsNotiReceiveNumber = null;
                            }
                            
                            await Overlay.RequestMenu(MenuType.검침값SNS알림관리_전송이력, null, false, null, default, this.QueryParameterVM);
                        }
                    }
                    else
                    {
                        var filter = QueryParameterVM.QueryFilterVM.QueryFilterItems.FirstOrDefault();
                        if (filter != null)
                        {
                            filter.SelectedSiGunGu = filter.SiGunGuList.FirstOrDefault();
                            filter.SuyonggaCustomerNumber = null;
                            filter.SuyonggaManagementNumber = null;
                            filter.SuyonggaName = null;
                            filter.SnsNotiReceiveNumber = null;
                        }

                        await Overlay.RequestMenu(MenuType.검침값SNS알림관리_전송이력, null, false, null, default, this.QueryParameterVM);
                    }
                }
                else
                {
                    // Reached only when the list view model is null, for example after
                    // Dispose(bool) has run.
                    Overlay.ToastAsync(FensaTia.Localization.Res.common_NoSelectedItems, level: NotiLevel.NORMAL);
                }

            }
            catch (Exception e)
            {
                LogUtil.AddLog($"{e.GetType()}\r\n{e.Message}\r\n{e.StackTrace}", LogType.ERROR);
            }
        }

        RelayCommand<object> _snsNotiTargetManagementCommand;
        bool CanSnsNotiTargetManagement(object obj) => true;
        async void OnSnsNotiTargetManagement(object obj)
        {
            try
            {
                if (!CanSnsNotiTargetManagement(obj))
                {
                    return;
                }
                LogUtil.AddLog($"대상관리: obj={obj}");

                // Opens the target-management menu with the current QueryParameterVM as its
                // parameter; no row has to be selected.
                await Overlay.RequestMenu(MenuType.검침값SNS알림관리_대상관리, null, false, null, default, this.QueryParameterVM);

            }
            catch (Exception e)
            {
                LogUtil.AddLog($"{e.GetType()}\r\n{e.Message}\r\n{e.StackTrace}", LogType.ERROR);
            }
        }

        RelayCommand<object> _reSendAllSnsNotiCommand;
        bool CanReSendAllSnsNoti(object obj) => true;
        async void OnReSendAllSnsNoti(object obj)
        {
            try
            {
                if (!CanReSendAllSnsNoti(obj))
                {
                    return;
                }
                LogUtil.AddLog($"전체 재전송: obj={obj}");


                // With no rows loaded the resend is refused before the confirmation dialog.
                if (MeteringSnsNotiHistoryListVM.ItemsCount <= 0)
                {
                    Overlay.ToastAsync("조회결과 알림대상 수용가가 없습니다!", level: NotiLevel.NORMAL);
                    return;
                }

                // For the resend to every target this command sends an empty key sequence, while
                // the partial resend lists SuyPkMain keys.
                IEnumerable<string> listItemPk = Enumerable.Empty<string>();

                var msg = $"검침값 알림대상 전체 수용가로, \r\n일괄 재전송 하시겠습니까?";
                var dialogResult = DialogManager.Confirm(Overlay, msg, iconType: MessageBoxIconType.INFO);
                // Only an explicit YES goes ahead; any other dialog result does nothing.
                if (dialogResult == DialogReturnType.YES)
                {
                    await ReSendSnsNoti(listItemPk);
                }
            }
            catch (Exception e)
            {
                LogUtil.AddLog($"{e.GetType()}\r\n{e.Message}\r\n{e.StackTrace}", LogType.ERROR);
            }
        }

        RelayCommand<object> _reSendPartialSnsNotiCommand;
        /// <summary>
        /// A null parameter, one of another type, or an empty collection disables the command.
        /// </summary>
        bool CanReSendPartialSnsNoti(object obj)
        {
            if ((obj is IEnumerable<MeteringSnsNotificationHistoryInfoDtoViewModel> items) && !items.IsNullOrEmpty())
            {
                return true;
            }
            return false;
        }
        async void OnReSendPartialSnsNoti(object obj)
        {
            try
            {
                if (!CanReSendPartialSnsNoti(obj))
                {
                    return;
                }
                LogUtil.AddLog($"부분 재전송: obj={obj}");


                // The parameter only gates the command; the keys sent come from CheckedRawItems,
                // not from obj.
                if (MeteringSnsNotiHistoryListVM != null && !MeteringSnsNotiHistoryListVM.CheckedRawItems.IsNullOrEmpty())
                {
                    // Rows without SuyonggaInfo are dropped: 5 checked rows of which 1 has no
                    // SuyonggaInfo give 4 keys. The query is lazy, so IsNullOrEmpty, Count() and
                    // the resend each read CheckedRawItems again.
                    var listItemPk = MeteringSnsNotiHistoryListVM.CheckedRawItems.Where(i => i.SuyonggaInfo != null)?.Select(i => i.SuyonggaInfo.SuyPkMain);

                    if (listItemPk.IsNullOrEmpty())
                    {
                        DialogManager.Alert(Overlay, "선택 항목에 유효한 수용가 정보가 없습니다!");
                        return;
                    }

                    // The count is shown with N0, which adds group separators, so 1234 appears as
                    // 1,234 under an English culture.
                    int totalCnt = listItemPk.Count();

                    var msg = $"총 수용가 {totalCnt:N0} 전으로, \r\n검침값 SNS 알림을 재전송 하시겠습니까?";
                    var dialogResult = DialogManager.Confirm(Overlay, msg, iconType: MessageBoxIconType.INFO);
                    if (dialogResult == DialogReturnType.YES)
                    {
                        await ReSendSnsNoti(listItemPk);
                    }
                }
                else
                {
                    Overlay.ToastAsync(FensaTia.Localization.Res.common_NoSelectedItems, level: NotiLevel.NORMAL);
                }
            }
            catch (Exception e)
            {
                LogUtil.AddLog($"{e.GetType()}\r\n{e.Message}\r\n{e.StackTrace}", LogType.ERROR);
            }
        }

        #endregion ======= command functions =======


        #region ======= override functions =======

        public override void InitiaizeVM([CallerMemberName] string caller = "")
        {
            base.InitiaizeVM(caller);
        }
        /// <summary>
        /// Only a MeteringSnsNotificationManagementQueryParameterDtoViewModel parameter starts a
        /// query: its SelectedSuyongga is copied into this dialog's QueryParameterVM, and
        /// QueryAsync then queries with QueryParameterVM. Any other parameter, null included, is
        /// logged as a type mismatch and nothing is queried.
        /// </summary>
        public override async Task LoadAsync(object loadParam = null, [CallerMemberName] string caller = "")
        {
            await base.LoadAsync(loadParam, caller);


            if (loadParam is MeteringSnsNotificationManagementQueryParameterDtoViewModel param)
            {
                QueryParameterVM.SelectedSuyongga = param.SelectedSuyongga;
                await QueryAsync(loadParam);
            }
            else
            {
                LogStr = $"loadParam type mismatch: {loadParam}";
                LogUtil.AddLog(LogStr, LogType.ERROR);
                // LogStr is a shared scratch field, so it is emptied straight after logging.
                LogStr = null;
            }
        }
        public override async Task ReLoadAsync(object loadParam = null, [CallerMemberName] string caller = "")
        {
            await base.ReLoadAsync(LoadParam, caller);
        }

        /// <summary>
        /// MessagingService is assigned here, and Dispose(bool) unregisters through it, so this
        /// method has to run before disposal.
        /// </summary>
        public override void InitMessaging([CallerMemberName] string caller = "")
        {
            base.InitMessaging(caller);

            MessagingService = MessagingManager.Instance;

            #region =======DataReloadRequestMessageWithTarget 수신 처리==========
            // A reload request acts only when its target list contains MenuType.검침값SNS알림관리;
            // requests for other targets are ignored.
            MessagingService.RegisterMessage<DataReloadRequestMessageWithTarget<MenuType>>(this, async (recipient, message) =>
            {
                LogUtil.AddLog($"recipient={recipient} / sender={message.Sender} / message={message} / ClassInstanceID={ClassInstanceID}");

                if (message is not null && message.TargetList.Contains(MenuType.검침값SNS알림관리))
                {
                    await ReLoadAsync();
                }
            });
            #endregion =====DataReloadRequestMessageWithTarget 수신 처리==========

            #region =======검침량관리의 수용가 조회 메시지 수신 처리==========
            // The message is received and logged; nothing else is done with it.
            MessagingService.RegisterMessage<MultiItemsSelectedMessage<SuyonggaTotalInfoDtoViewModel, MenuType>>(this, async (recipient, message) =>
            {
                LogUtil.AddLog($"recipient={recipient} / sender={message.Sender} / message={message} / ClassInstanceID={ClassInstanceID}");
            });
            #endregion =====검침량관리의 수용가 조회 메시지 수신 처리==========
        }

        /// <summary>
        /// This view model's own resources are disposed before the base teardown runs.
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

        /// <summary>
        /// The teardown is skipped once disposedValue is set; base.Dispose(disposing) runs either
        /// way.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (!disposedValue)
            {
                if (disposing)
                {
                    // Handlers are removed while MeteringSnsNotiHistoryListVM is still assigned,
                    // since each RemoveHandler needs the source object it was added on; these
                    // calls must stay ahead of the null assignment below.
                    WeakEventManager<ItemsControlViewModel<MeteringSnsNotificationManagementQueryParameterDtoViewModel, MeteringSnsNotificationHistoryInfoDtoViewModel>, RunResultEventArgs>.RemoveHandler(MeteringSnsNotiHistoryListVM, nameof(MeteringSnsNotiHistoryListVM.RunCompleted), RunCompleted);
                    WeakEventManager<ItemsControlViewModel<MeteringSnsNotificationManagementQueryParameterDtoViewModel, MeteringSnsNotificationHistoryInfoDtoViewModel>, EventArgs>.RemoveHandler(MeteringSnsNotiHistoryListVM, nameof(MeteringSnsNotiHistoryListVM.ItemsLoaded), ItemsLoaded);
                    WeakEventManager<ItemsControlViewModel<MeteringSnsNotificationManagementQueryParameterDtoViewModel, MeteringSnsNotificationHistoryInfoDtoViewModel>, NotifyCollectionChangedEventArgs>.RemoveHandler(MeteringSnsNotiHistoryListVM, nameof(MeteringSnsNotiHistoryListVM.ItemCollectionChanged), ItemCollectionChanged);
                    WeakEventManager<ItemsControlViewModel<MeteringSnsNotificationManagementQueryParameterDtoViewModel, MeteringSnsNotificationHistoryInfoDtoViewModel>, ItemsControlViewModel<MeteringSnsNotificationManagementQueryParameterDtoViewModel, MeteringSnsNotificationHistoryInfoDtoViewModel>.ItemSelectionChangedEventArgs>.RemoveHandler(MeteringSnsNotiHistoryListVM, nameof(MeteringSnsNotiHistoryListVM.ItemSelectionChanged), ItemSelectionChanged);
                    WeakEventManager<ItemsControlViewModel<MeteringSnsNotificationManagementQueryParameterDtoViewModel, MeteringSnsNotificationHistoryInfoDtoViewModel>, ItemsControlViewModel<MeteringSnsNotificationManagementQueryParameterDtoViewModel, MeteringSnsNotificationHistoryInfoDtoViewModel>.ItemSelectionChangedEventArgs>.RemoveHandler(MeteringSnsNotiHistoryListVM, nameof(MeteringSnsNotiHistoryListVM.ItemCheckedChanged), ItemCheckedChanged);
                    WeakEventManager<ItemsControlViewModel<MeteringSnsNotificationManagementQueryParameterDtoViewModel, MeteringSnsNotificationHistoryInfoDtoViewModel>, ItemsControlViewModel<MeteringSnsNotificationManagementQueryParameterDtoViewModel, MeteringSnsNotificationHistoryInfoDtoViewModel>.CellSelectionChangedEventArgs>.RemoveHandler(MeteringSnsNotiHistoryListVM, nameof(MeteringSnsNotiHistoryListVM.SelectedCellCollectionChanged), SelectedCellCollectionChanged);
                    WeakEventManager<ItemsControlViewModel<MeteringSnsNotificationManagementQueryParameterDtoViewModel, MeteringSnsNotificationHistoryInfoDtoViewModel>, ItemsControlViewModel<MeteringSnsNotificationManagementQueryParameterDtoViewModel, MeteringSnsNotificationHistoryInfoDtoViewModel>.CellDoubleClickEventArgs>.RemoveHandler(MeteringSnsNotiHistoryListVM, nameof(MeteringSnsNotiHistoryListVM.CellDoubleClick), CellDoubleClick);

                    QueryParameterVM?.Dispose(); QueryParameterVM = null;

                    if (MeteringSnsNotiHistoryListVM != null)
                    {
                        // The delegates and the filter are cleared before the list is disposed,
                        // which drops its references to MainVM's query method and to this object's
                        // filter lambda.
                        MeteringSnsNotiHistoryListVM.PageQueryDelegateParameter = null;
                        MeteringSnsNotiHistoryListVM.PageQueryDelegate = null;
                        MeteringSnsNotiHistoryListVM.Filter = null;
                        MeteringSnsNotiHistoryListVM.ShowMemoCommand = null;

                        MeteringSnsNotiHistoryListVM.Dispose(); MeteringSnsNotiHistoryListVM = null;
                    }

                    SelectedMeteringSnsNotiHistoryItem?.Dispose(); SelectedMeteringSnsNotiHistoryItem = null;
                    LastPageQueryParam?.Dispose(); LastPageQueryParam = null;

                    // The commands hold delegates bound to this instance; a getter read after this
                    // point builds a new command through ??=.
                    _excelExportCommand = null;
                    _queryCommand = null;
                    _snsNotiSendHistoryCommand = null;
                    _snsNotiTargetManagementCommand = null;
                    _reSendAllSnsNotiCommand = null;
                    _reSendPartialSnsNotiCommand = null;


                    dics?.Clear(); dics = null;

                    UserInfo = null; MainVM = null;

                    // Removes the two message registrations made in InitMessaging.
                    MessagingService.UnregisterAllMessages<DataReloadRequestMessageWithTarget<MenuType>>(this);
                    MessagingService.UnregisterAllMessages<MultiItemsSelectedMessage<SuyonggaTotalInfoDtoViewModel, MenuType>>(this);
                }

            }
            base.Dispose(disposing);
        }
        #endregion ======= override functions =======


        #region ======= specific functions =======
        /// <summary>
        /// Runs one page query through the list view model: page 1 with 100 rows built from
        /// QueryParameterVM, kept in LastPageQueryParam, then executed by PageQueryCommand on the
        /// thread pool. loadParam is only type-checked and the request always uses
        /// QueryParameterVM. LogStr collects errors for a single alert, and finally clears IsBusy
        /// on every exit.
        /// </summary>
        public async Task QueryAsync(object loadParam)
        {
            try
            {
                // Emptied first so that only messages from this call decide whether the alert
                // below appears.
                LogStr = "";
                if (loadParam is MeteringSnsNotificationManagementQueryParameterDtoViewModel param)
                {
                    await RunActionInProgressAsync(async (progress) =>
                    {
                        LogUtil.AddLog($" (ThreadId: {Thread.CurrentThread.ManagedThreadId} / IsBackground: {Thread.CurrentThread.IsBackground})", LogType.DEBUG);
                        progress?.Report(FensaTia.Localization.Res.common_Begin ?? "");

                        //전체건수 조회, 1페이지, 건수100
                        PaginationQueryItemViewModel<MeteringSnsNotificationManagementQueryParameterDtoViewModel> pageQueryParam = new PaginationQueryItemViewModel<MeteringSnsNotificationManagementQueryParameterDtoViewModel>(PageMoveType.DesignatedPage, 0, 1, 100, QueryParameterVM)
                        {
                            AsAsync = false,
                        };

                        LastPageQueryParam = pageQueryParam;

                        // Execute runs inside Task.Run, so the list's paging and the events it
                        // raises, such as RunCompleted and ItemsLoaded, may come on a thread-pool
                        // thread.
                        await Task.Run(() => MeteringSnsNotiHistoryListVM.PageQueryCommand.Execute(LastPageQueryParam));

                        progress?.Report(FensaTia.Localization.Res.common_End ?? "");
                    },
                    message: FensaTia.Localization.Res.common_OnQuery);
                }
                else
                {
                    var logstr = $"loadParam type mismatch: {loadParam}";
                    // Appends to any earlier text after a separator line; if LogStr is blank the
                    // new message stands alone.
                    LogStr = string.IsNullOrWhiteSpace(LogStr) ? logstr ?? "" : LogStr + "\r\n---------------\r\n" + logstr;
                }

                if (!string.IsNullOrWhiteSpace(LogStr))
                {
                    // IsBusy is cleared before the alert is shown; finally clears it again.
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
            return;
        }

        /// <summary>
        /// Sends one resend request with the given SuyPkMain keys and reports the outcome once the
        /// progress scope has ended. The lambda writes errorLog and the two counts, which are read
        /// after the await; the counts start at -1, which no branch below treats as a success.
        /// </summary>
        public async Task ReSendSnsNoti(IEnumerable<string> itemPkList)
        {
            string errorLog = null;
            int successCount = -1, failCount = -1;
            await RunActionInProgressAsync(async (progress) =>
            { 
                LogUtil.AddLog($"RunActionInProgressAsync:  (ThreadId: {Thread.CurrentThread.ManagedThreadId} / IsBackground: {Thread.CurrentThread.IsBackground})", LogType.DEBUG);
                progress?.Report($"검침값 SNS 알림관리 - 전체/부분 재전송");

                DataQueryResult<SetResponseBaseDTO<string>> queryResult = await MainVM.DataQueryMeteringSnsNotiReSend(itemPkList);
                var runResult = queryResult.QueryResult;

                if (runResult.IsSuccess)
                {
                    // The counts come from the response's SuccessList and FailList: 3 successes
                    // and 2 failures give the partial-failure alert, and 5 and 0 give the success
                    // message.
                    var success = queryResult.ResultData.SuccessList;
                    var fail = queryResult.ResultData.FailList;

                    successCount = success.Count();
                    failCount = fail.Count();

                    LogUtil.AddLog($"successList={successCount} / failList={failCount}");
                }
                else
                {
                    errorLog = queryResult.ErrorLog;
                    // Without an ErrorLog from the query, the message starts with the result-code
                    // line; otherwise that line is added after a separator. Either way errorLog
                    // ends up non-blank, and that marks the request as failed below.
                    if (string.IsNullOrWhiteSpace(errorLog))
                    {
                        errorLog = $"{errorLog}\r\n- {runResult.ResultCode}({FensaTia.Localization.Res.common_ErrorCode}: {runResult.ResultErrorCodeDisplay})\r\n- {runResult.Reason}";
                    }
                    else
                    {
                        errorLog += $"\r\n---------------\r\n- {runResult.ResultCode}({FensaTia.Localization.Res.common_ErrorCode}: {runResult.ResultErrorCodeDisplay})\r\n- {runResult.Reason}";
                    }
                }

                progress?.Report(FensaTia.Localization.Res.common_End ?? "");
            },
            message: FensaTia.Localization.Res.common_OnQuery);

            // An error log means the request itself failed. A successful response with zero
            // successes falls through to the plain failure alert, and a partial failure is
            // alerted with both counts.
            if (!string.IsNullOrWhiteSpace(errorLog))
            {
                LogUtil.AddLog(errorLog, LogType.ERROR);
                DialogManager.Alert(Overlay, "재전송 요청 실패\r\n" + errorLog);
            }
            else
            {
                if (successCount > 0 && failCount > 0)
                {
                    DialogManager.Alert(Overlay, $"재전송 요청 일부 실패\r\n- 성공: {successCount:N0}건 / 실패: {failCount:N0}건");
                }
                else if (successCount > 0)
                {
                    DialogManager.DisplayMessage(Overlay, $"재전송 요청 성공: {successCount:N0}건");
                }
                else
                {
                    DialogManager.Alert(Overlay, "재전송 요청 실패");
                }
            }
        }

        /// <summary>
        /// Reports a failed list query with its Reason and ignores successful runs; the alert is
        /// queued through BeginInvoke, since the run may finish on the thread-pool thread that
        /// QueryAsync started.
        /// </summary>
        void RunCompleted(object? sender, RunResultEventArgs e)
        {

            LogUtil.AddLog($"RunCompleted /  ThreadId={Thread.CurrentThread.ManagedThreadId} / IsBackground={Thread.CurrentThread.IsBackground}");

            var runResult = e.RunResult;
            if (!runResult.IsSuccess)
            {
                string errLog = null;

                errLog = runResult.Reason;

                BeginInvoke(() =>
                {
                    DialogManager.Alert(Overlay, errLog);
                });

            }
        }
        /// <summary>
        /// Keeps LastPageQueryParam in line with the parameter the list used for the page it just
        /// loaded, which can differ from QueryAsync's page-1 request, and writes a loaded-count
        /// line into PaginationInfo.
        /// </summary>
        void ItemsLoaded(object? sender, EventArgs e)
        {
            LogUtil.AddLog($"ItemsLoaded / {MeteringSnsNotiHistoryListVM.SelectionMode} /  ThreadId={Thread.CurrentThread.ManagedThreadId} / IsBackground={Thread.CurrentThread.IsBackground}");

            if (MeteringSnsNotiHistoryListVM != null)
            {
                var count = MeteringSnsNotiHistoryListVM.Items.Count();

                if (MeteringSnsNotiHistoryListVM.PageQueryDelegateParameter != null)
                {
                    LastPageQueryParam = MeteringSnsNotiHistoryListVM.PageQueryDelegateParameter;
                }

                // The text names AttachedData only when the list has some; otherwise that place is
                // left empty.
                MeteringSnsNotiHistoryListVM.PaginationInfo = $"신규 데이터 로드: {count}항목 / {(MeteringSnsNotiHistoryListVM.AttachedData != null ? $"AttachedData" : null)} ";
            }
        }
        /// <summary>
        /// Only logs, and only when the list exposes a ListCollectionView; other view types are
        /// ignored.
        /// </summary>
        void ItemCollectionChanged(object? sender, NotifyCollectionChangedEventArgs e)
        {
            if (MeteringSnsNotiHistoryListVM.ItemCollectionView is ListCollectionView collectionView)
            {
                LogUtil.AddLog($"ItemCollectionChanged / Total Count: {collectionView.Count} / Action: {e.Action} / OldItems: {e.OldItems?.Count} / NewItems: {e.NewItems?.Count} / ThreadId={Thread.CurrentThread.ManagedThreadId} / IsBackground={Thread.CurrentThread.IsBackground}");
            }
        }
        /// <summary>
        /// Only the first item in the event is used; when several rows are selected, the rest do
        /// not change SelectedMeteringSnsNotiHistoryItem. The row's SuyonggaInfo is copied into
        /// QueryParameterVM.SelectedSuyongga, which the history and target menus receive.
        /// </summary>
        void ItemSelectionChanged(object sender, ItemsControlViewModel<MeteringSnsNotificationManagementQueryParameterDtoViewModel, MeteringSnsNotificationHistoryInfoDtoViewModel>.ItemSelectionChangedEventArgs e)
        {
            LogUtil.AddLog($"ItemSelectionChanged / {MeteringSnsNotiHistoryListVM.SelectionMode} / {e.Items.Count()} / ThreadId={Thread.CurrentThread.ManagedThreadId} / IsBackground={Thread.CurrentThread.IsBackground}");

            if (e.Items.FirstOrDefault() is SelectableItemViewModel<MeteringSnsNotificationHistoryInfoDtoViewModel> selectedItem)
            {
                MeteringSnsNotiHistoryListVM.PaginationInfo = $"{selectedItem.Payload.SuyonggaName}/{selectedItem.Payload.RegisterUser}";
                SelectedMeteringSnsNotiHistoryItem = selectedItem.Payload;
                QueryParameterVM.SelectedSuyongga.SuyonggaInfo = SelectedMeteringSnsNotiHistoryItem.SuyonggaInfo;
            }
        }
        /// <summary>
        /// Rebuilds QueryParameterVM.CheckedSuyonggaList from the event's items, wrapping each
        /// SuyonggaInfo in a new SuyonggaTotalInfoDtoViewModel with no parent; an event without
        /// items leaves the previous list as it was.
        /// </summary>
        void ItemCheckedChanged(object sender, ItemsControlViewModel<MeteringSnsNotificationManagementQueryParameterDtoViewModel, MeteringSnsNotificationHistoryInfoDtoViewModel>.ItemSelectionChangedEventArgs e)
        {
            LogUtil.AddLog($"ItemCheckedChanged / {e.Items.Count()} / ManagedThreadId={Thread.CurrentThread.ManagedThreadId}  / IsBackground={Thread.CurrentThread.IsBackground}");

            if (!e.Items.IsNullOrEmpty())
            {
                var suyonggaInfoItems = e.Items.Select(i => new SuyonggaTotalInfoDtoViewModel(null /*parent*/)
                {
                    SuyonggaInfo = i.Payload.SuyonggaInfo,
                }).ToList();


                QueryParameterVM.CheckedSuyonggaList = suyonggaInfoItems;
            }

            // PaginationInfo lists the SendStartDate of the checked rows as yyyy-MM-dd text,
            // joined with commas through AggregatedPrint; this reads the list's CheckedItems, not
            // the event's items.
            MeteringSnsNotiHistoryListVM.PaginationInfo =
            MeteringSnsNotiHistoryListVM.CheckedItems.Select(i => i.Payload.SendStartDate.ToString("yyyy-MM-dd")).ToList().AggregatedPrint(false, ",", 1, "항목");
        }
        /// <summary>
        /// The row comes from the list's CurrentCell, not from the cells in the event; the column
        /// details are read only for the log.
        /// </summary>
        void SelectedCellCollectionChanged(object sender, ItemsControlViewModel<MeteringSnsNotificationManagementQueryParameterDtoViewModel, MeteringSnsNotificationHistoryInfoDtoViewModel>.CellSelectionChangedEventArgs e)
        {
            LogUtil.AddLog($"SelectedCellCollectionChanged / {MeteringSnsNotiHistoryListVM.SelectionMode} / {MeteringSnsNotiHistoryListVM.SelectionUnit} / {e.Cells.Count()} / ThreadId={Thread.CurrentThread.ManagedThreadId} / IsBackground={Thread.CurrentThread.IsBackground}");
            int selectedDisplayIndex = -1;
            bool isFrozen = false;
            string displayName = null;
            SelectableItemViewModel<MeteringSnsNotificationHistoryInfoDtoViewModel> selectedItem = null;

            var indexedCell = MeteringSnsNotiHistoryListVM.CurrentCell;
            if (indexedCell.IsValid)
            {
                var column = indexedCell.Column;
                selectedItem = indexedCell.Item as SelectableItemViewModel<MeteringSnsNotificationHistoryInfoDtoViewModel>;

                isFrozen = column.IsFrozen;
                selectedDisplayIndex = column.DisplayIndex;
                displayName = column.Header?.ToString() ?? "TemplateCol";

                LogUtil.AddLog($"Selected DataGridCell:  displayIndex={selectedDisplayIndex} / displanName={displayName} / isFrozen={isFrozen}");
            }

            // A cell change picks the row only in cell selection mode; with row selection
            // ItemSelectionChanged does that. An invalid current cell leaves selectedItem null,
            // which clears both SelectedMeteringSnsNotiHistoryItem and the SuyonggaInfo in
            // QueryParameterVM.
            if (MeteringSnsNotiHistoryListVM.SelectionUnit == DataGridSelectionUnit.Cell)
            {
                SelectedMeteringSnsNotiHistoryItem = selectedItem?.Payload;
                QueryParameterVM.SelectedSuyongga.SuyonggaInfo = SelectedMeteringSnsNotiHistoryItem?.SuyonggaInfo;
            }
        }
        /// <summary>
        /// Logs the double-clicked cell's column and the row's SuyonggaName and changes no state; a
        /// null column header is logged as "TemplateCol".
        /// </summary>
        async void CellDoubleClick(object sender, ItemsControlViewModel<MeteringSnsNotificationManagementQueryParameterDtoViewModel, MeteringSnsNotificationHistoryInfoDtoViewModel>.CellDoubleClickEventArgs e)
        {
            LogUtil.AddLog($"CellDoubleClick / {MeteringSnsNotiHistoryListVM.SelectionMode} / {MeteringSnsNotiHistoryListVM.SelectionUnit} / {e.Cells.Count()} / ThreadId={Thread.CurrentThread.ManagedThreadId} / IsBackground={Thread.CurrentThread.IsBackground}");

            var rowObj = e.RowItem;
            var selectedCell = e.Cells.FirstOrDefault();

            int selectedDisplayIndex = -1;
            bool isFrozen = false;
            object displayName = null;

            if (selectedCell.IsValid)
            {
                var column = selectedCell.Column;

                isFrozen = column.IsFrozen;
                selectedDisplayIndex = column.DisplayIndex;
                displayName = column.Header ?? "TemplateCol";
                LogUtil.AddLog($"Selected Cell By DoubleClick:  displayIndex={selectedDisplayIndex} / displanName={displayName} / isFrozen={isFrozen}");
            }
            if (rowObj != null)
            {
                LogUtil.AddLog($"Selected RowItem By DoubleClick:  SuyName={rowObj?.SuyonggaName}");
            }

            return;
        }
        void BookMarkStatusChanged(object? sender, BookMarkStatusChangedEventArgs e)
        {
        }

        #endregion ======= specific functions =======

    }
}
