/*
 * Shows a dialog listing the send history of notifications tied to AS requests. The user can query
 * it by date range, company and customer and export it to Excel. The constructor builds a
 * query-parameter view model wired to this class's Query and Excel commands and sets up its first
 * date filter. It also builds a paged list view model that fetches pages through
 * MainVM.DataQueryAsRequestStatusSnsNotiSendHistory and subscribes to the list's events with weak
 * handlers. LoadAsync copies selection state from a passed parameter object and calls QueryAsync,
 * which asks the list for page 1. The list's events then update LastPageQueryParam, the pagination
 * text and SelectedMeteringSnsNotiItem. Excel export fills the shared dics rows, either from the
 * loaded items or by fetching every page again. Dispose(bool) removes the handlers and message
 * registrations.
 */
using AutoUpdaterDotNET;
using LanvoRix;
using FensaTia;
using FensaTia.Localization;
using ObvoTo;
using DorleZo;
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Diagnostics;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Text.Json;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;
using System.Windows.Threading;

namespace NorveVio
{
    /// <summary>
    /// AS접수현황SNS알림관리-전송이력 ViewModel 클래스 정의
    /// </summary>
    public class AsRequestStatusSnsNotificationManagementBySendHistoryViewModel : DorleZo.DialogViewModel
    {
        #region // public field:
        /// <summary>
        /// Rows collected for Excel export, one dictionary per row from column name to cell text.
        /// OnExcelExport replaces it with a new empty list at the start of each export, then fills
        /// it from the loaded items or from the fetched pages.
        /// </summary>
        private List<Dictionary<string, string>> _dics = [];

        #endregion // public field:
        #region // property field:
        private AsRequestStatusSnsNotificationManagementQueryParameterDtoViewModel _queryParameterVM;
        private DorleZo.ItemsControlViewModel<AsRequestStatusSnsNotificationManagementQueryParameterDtoViewModel, AsRequestStatusSnsNotificationInfoDtoViewModel> _asRequestStatusSnsNotiSendHistoryListVM;
        private AsRequestStatusSnsNotificationInfoDtoViewModel _selectedMeteringSnsNotiItem;
        /// <summary>
        /// Backs LastPageQueryParam, which has two writers: QueryAsync sets it before asking for
        /// the first page, and ItemsLoaded sets it again from the list's own parameter once items
        /// arrive.
        /// </summary>
        private DorleZo.PaginationQueryItemViewModel<AsRequestStatusSnsNotificationManagementQueryParameterDtoViewModel> _lastPageQueryParam;
        #endregion // property field:

        #region // constructor:
        /// <summary>
        /// 기본 생성자
        /// </summary>
        /// <remarks>
        /// Initializes a new instance of the <see cref="AsRequestStatusSnsNotificationManagementBySendHistoryViewModel" /> class.
        /// </remarks>
        public AsRequestStatusSnsNotificationManagementBySendHistoryViewModel(ViewModelBase parentViewModel = null!) : base(parentViewModel)
        {
            WhoAmI = "AS접수현황SNS알림관리 - 전송이력 VM";
            // MainVM is the process-wide instance; both the page fetch delegate and the full
            // export go through it.
            MainVM = ViewModelMain.Instance;
            UserInfo = MainVM.AppConfig.UserInfo;

            this.TitleText = "AS접수현황 SNS 알림관리 - 전송이력";

            // Reading QueryCommand and ExcelExportCommand here creates them through their lazy
            // getters. The parameter view model therefore holds the same command instances that
            // this view model exposes.
            QueryParameterVM = new AsRequestStatusSnsNotificationManagementQueryParameterDtoViewModel(this)
            {
                QueryCommand = QueryCommand,
                ExcelExportCommand = ExcelExportCommand,
            };

            // Only the first filter item is configured. If there is none, all date settings are
            // skipped, but HasMoreFilters below is still turned off.
            if (QueryParameterVM.QueryFilterVM.QueryFilterItems.FirstOrDefault() is QueryFilterBaseDtoViewModel filterItem)
            {
                filterItem.DateTitle = "전송기간";
                filterItem.UseDateFixed = false;
                filterItem.UseDate = true;

                // dtNow is today's end of day through the EndOfDay extension. Every date below is
                // derived from it, so all of them carry its time of day.
                DateTime dtNow = DateTime.Now.EndOfDay();
                // The selectable range reaches back DayRangeMax days from dtNow. For example, with
                // DayRangeMax = 30 the earliest allowed start is dtNow minus 30 days.
                filterItem.DateTimeRangeStart = dtNow - TimeSpan.FromDays(filterItem.DayRangeMax);
                filterItem.DateTimeRangeEnd = dtNow.EndOfDay();

                // The initial query window covers the last seven days: the start is dtNow minus
                // seven days, and the end equals the range end.
                filterItem.InitDateTimeStart = dtNow - TimeSpan.FromDays(7);
                filterItem.InitDateTimeEnd = filterItem.DateTimeRangeEnd;

                // The same start and end are written to StartDate/EndDate and to the
                // UseDateDefualt...1 pair, so the first query and that pair begin with equal
                // values.
                filterItem.StartDate = filterItem.InitDateTimeStart;
                filterItem.EndDate = filterItem.InitDateTimeEnd;
                filterItem.UseDateDefualtStartDate1 = filterItem.StartDate;
                filterItem.UseDateDefualtEndDate1 = filterItem.EndDate;
            }
            QueryParameterVM.QueryFilterVM.HasMoreFilters = false;

            // Creation, the keyword filter, the initial load and all event subscriptions sit
            // inside this one check. A list view model assigned any other way would get none of
            // them.
            if (AsRequestStatusSnsNotiSendHistoryListVM == null)
            {
                AsRequestStatusSnsNotiSendHistoryListVM = new DorleZo.ItemsControlViewModel<AsRequestStatusSnsNotificationManagementQueryParameterDtoViewModel, AsRequestStatusSnsNotificationInfoDtoViewModel>(this)
                {
                    IsTitleVisible = false,
                    GetItemDisplayNameDelegate = (item) =>
                    {
                        // Each row's display name is its company name. The keyword filter below
                        // matches against the same value.
                        return item.CompanyNameDisplay;
                    },
                    PageQueryDelegate = MainVM.DataQueryAsRequestStatusSnsNotiSendHistory,
                };

                // The keyword filter is a case-insensitive substring match on CompanyNameDisplay.
                // For example, keyword "Ab" keeps a row whose company name is "xABy". A blank or
                // whitespace keyword keeps every row, and objects of other types always pass.
                AsRequestStatusSnsNotiSendHistoryListVM.Filter = obj =>
                {
                    if (obj is AsRequestStatusSnsNotificationInfoDtoViewModel vm)
                    {
                        string keyword = AsRequestStatusSnsNotiSendHistoryListVM.SearchKeyword;

                        if (string.IsNullOrWhiteSpace(keyword))
                        {
                            return true;
                        }

                        // Both the keyword and the company name are lowered with ToLower, so the
                        // comparison ignores case in both directions.
                        keyword = keyword.ToLower();

                        return vm.CompanyNameDisplay.ToLower().Contains(keyword);
                    }

                    return true;
                };

                // InitiaizeVM runs before LoadAsync. LoadAsync's task is not awaited, because a
                // constructor cannot await, so the subscriptions below are added while that load
                // may still be running.
                AsRequestStatusSnsNotiSendHistoryListVM.InitiaizeVM();
                AsRequestStatusSnsNotiSendHistoryListVM.LoadAsync();

                // WeakEventManager holds this view model only weakly, so the list's events do not
                // keep it alive. Each AddHandler here has a matching RemoveHandler in
                // Dispose(bool) with the same event name string and handler, and a mismatch in
                // either would leave the handler attached.
                WeakEventManager<DorleZo.ItemsControlViewModel<AsRequestStatusSnsNotificationManagementQueryParameterDtoViewModel, AsRequestStatusSnsNotificationInfoDtoViewModel>, RunResultEventArgs>.AddHandler(AsRequestStatusSnsNotiSendHistoryListVM, "RunCompleted", RunCompleted);
                WeakEventManager<DorleZo.ItemsControlViewModel<AsRequestStatusSnsNotificationManagementQueryParameterDtoViewModel, AsRequestStatusSnsNotificationInfoDtoViewModel>, EventArgs>.AddHandler(AsRequestStatusSnsNotiSendHistoryListVM, "ItemsLoaded", ItemsLoaded);
                WeakEventManager<DorleZo.ItemsControlViewModel<AsRequestStatusSnsNotificationManagementQueryParameterDtoViewModel, AsRequestStatusSnsNotificationInfoDtoViewModel>, NotifyCollectionChangedEventArgs>.AddHandler(AsRequestStatusSnsNotiSendHistoryListVM, "ItemCollectionChanged", ItemCollectionChanged);
                WeakEventManager<DorleZo.ItemsControlViewModel<AsRequestStatusSnsNotificationManagementQueryParameterDtoViewModel, AsRequestStatusSnsNotificationInfoDtoViewModel>, DorleZo.ItemsControlViewModel<AsRequestStatusSnsNotificationManagementQueryParameterDtoViewModel, AsRequestStatusSnsNotificationInfoDtoViewModel>.ItemSelectionChangedEventArgs>.AddHandler(AsRequestStatusSnsNotiSendHistoryListVM, "ItemSelectionChanged", ItemSelectionChanged);
                WeakEventManager<DorleZo.ItemsControlViewModel<AsRequestStatusSnsNotificationManagementQueryParameterDtoViewModel, AsRequestStatusSnsNotificationInfoDtoViewModel>, DorleZo.ItemsControlViewModel<AsRequestStatusSnsNotificationManagementQueryParameterDtoViewModel, AsRequestStatusSnsNotificationInfoDtoViewModel>.ItemSelectionChangedEventArgs>.AddHandler(AsRequestStatusSnsNotiSendHistoryListVM, "ItemCheckedChanged", ItemCheckedChanged);
                WeakEventManager<DorleZo.ItemsControlViewModel<AsRequestStatusSnsNotificationManagementQueryParameterDtoViewModel, AsRequestStatusSnsNotificationInfoDtoViewModel>, DorleZo.ItemsControlViewModel<AsRequestStatusSnsNotificationManagementQueryParameterDtoViewModel, AsRequestStatusSnsNotificationInfoDtoViewModel>.CellSelectionChangedEventArgs>.AddHandler(AsRequestStatusSnsNotiSendHistoryListVM, "SelectedCellCollectionChanged", SelectedCellCollectionChanged);
                WeakEventManager<DorleZo.ItemsControlViewModel<AsRequestStatusSnsNotificationManagementQueryParameterDtoViewModel, AsRequestStatusSnsNotificationInfoDtoViewModel>, DorleZo.ItemsControlViewModel<AsRequestStatusSnsNotificationManagementQueryParameterDtoViewModel, AsRequestStatusSnsNotificationInfoDtoViewModel>.CellDoubleClickEventArgs>.AddHandler(AsRequestStatusSnsNotiSendHistoryListVM, "CellDoubleClick", CellDoubleClick);


                // Starts from whatever the list already has selected, or null when nothing is
                // selected.
                SelectedMeteringSnsNotiItem = AsRequestStatusSnsNotiSendHistoryListVM.SelectedItem?.Payload;
            }
        }
        #endregion // constructor:

        #region // public property:
        public ViewModelMain MainVM { get; set; }

        public LanvoRix.UserItemInfo UserInfo { get; set; }

        public SettingByMenu MenuSetting { get; set; }

        /// <summary>
        /// 검색 조건 매개변수 객체 뷰모델
        /// </summary>
        public AsRequestStatusSnsNotificationManagementQueryParameterDtoViewModel QueryParameterVM
        {
            get { return _queryParameterVM; }
            set { SetProperty(ref _queryParameterVM, value); }
        }

        /// <summary>
        /// 이력 항목 제어 뷰모델
        /// </summary>
        public DorleZo.ItemsControlViewModel<AsRequestStatusSnsNotificationManagementQueryParameterDtoViewModel, AsRequestStatusSnsNotificationInfoDtoViewModel> AsRequestStatusSnsNotiSendHistoryListVM
        {
            get { return _asRequestStatusSnsNotiSendHistoryListVM; }
            set { SetProperty(ref _asRequestStatusSnsNotiSendHistoryListVM, value); }
        }

        /// <summary>
        /// 선택된 AS현황SNS알림관리 항목 객체 뷰모델
        /// </summary>
        public AsRequestStatusSnsNotificationInfoDtoViewModel SelectedMeteringSnsNotiItem
        {
            get { return _selectedMeteringSnsNotiItem; }
            set { SetProperty(ref _selectedMeteringSnsNotiItem, value); }
        }

        /// <summary>
        /// 마지막 페이지 조회 매개변수(페이지 조회 시 설정)
        /// </summary>
        public DorleZo.PaginationQueryItemViewModel<AsRequestStatusSnsNotificationManagementQueryParameterDtoViewModel> LastPageQueryParam
        {
            get { return _lastPageQueryParam; }
            set { SetProperty(ref _lastPageQueryParam, value); }
        }

        /// <summary>
        /// Exposes the export rows with change notification. Only replacing the whole list raises
        /// it; rows added with Add do not.
        /// </summary>
        public List<Dictionary<string, string>> dics
        {
            get { return _dics; }
            set { SetProperty(ref _dics, value); }
        }
        #endregion // public property:

        #region // commands:

        private ICommand? _excelExportCommand;
        /// <summary>
        /// Created once on first access. CanExcelExport returns true unconditionally, so the
        /// command is always enabled.
        /// </summary>
        public ICommand ExcelExportCommand
            => _excelExportCommand ??= new CommunityToolkit.Mvvm.Input.RelayCommand<object>(
                OnExcelExport,
                CanExcelExport);

        private ICommand? _queryCommand;
        /// <summary>
        /// Created once on first access. CanQuery returns true unconditionally, so querying is
        /// always enabled.
        /// </summary>
        public ICommand QueryCommand
            => _queryCommand ??= new CommunityToolkit.Mvvm.Input.RelayCommand<object>(
                OnQuery,
                CanQuery);

        #endregion

        #region // public functions:
        public override bool CanManualView(object obj)
        {
            return base.CanManualView(obj);
        }

        /// <summary>
        /// After the base handling, asks the overlay to open the web manual menu with
        /// ManualLinkUrl. Overlay is dereferenced with the null-forgiving operator, so a null
        /// overlay throws here.
        /// </summary>
        public override void OnManualView(object obj)
        {
            base.OnManualView(obj);

            var overlay = base.Overlay;

            overlay!.RequestMenu(LanvoRix.MenuType.MANUAL_WEB, loadParam: base.ManualLinkUrl);
        }

        private bool CanExcelExport(object obj)
        {
            return true;
        }

        /// <summary>
        /// Runs as async void from the relay command, so nothing awaits it. All exceptions are
        /// caught and logged here, and finally always clears IsBusy, including on the early
        /// returns.
        /// </summary>
        private async void OnExcelExport(object obj)
        {
            try
            {
                if (!CanExcelExport(obj))
                {
                    return;
                }

                // With no loaded rows, the user only gets a toast; neither the choice dialog nor
                // the save dialog appears.
                if (AsRequestStatusSnsNotiSendHistoryListVM.Items.Count == 0)
                {
                    ToastAsync("조회된 이력정보가 없습니다.", NotiLevel.NORMAL);
                    return;
                }

                LogUtil.AddLog($"{Res.common_Excel} 내보내기: obj={obj}", LogType.INFO);
                // The busy indicator is raised before the choice dialog, so it stays visible while
                // the user decides, until finally clears it.
                IsBusy = true;//작업표시자 보임

                // Starting from a new list keeps rows from an earlier export out of this file.
                dics = [];
                // ConfirmAlt has three buttons. OK means the current page and Apply means all
                // records. Any other result, including the cancel button, leaves the method
                // without exporting.
                var exportChoose = DialogManager.ConfirmAlt(this.Overlay!, NorveVio.Localization.Res.app_ExcelExportTypeQuestion/*"현재 페이지만 출력 하시겠습니까?"*/,
    isDefault: false, altButtonTextList: new List<string> { "현재", "전체", "취소" });

                // The current-page path exports only the rows already in the list and makes no new
                // server request.
                if (exportChoose == DialogReturnType.OK)
                {
                    string? filepath = ObvoTo.UtilExcel.OpenExcelSaveDialog("유지관리종합정보_AS접수현황SNS알림관리_전송이력_현재");
                    // Cancelling the save dialog returns here; finally clears IsBusy.
                    if (string.IsNullOrEmpty(filepath)) { return; }
                    // RunActionInProgressAsync supplies the progress reporter used for the begin
                    // and end messages. The progress argument may be null, which is why each
                    // report uses ?.
                    await RunActionInProgressAsync(async (progress) =>
                    {
                        LogUtil.AddLog($"RunActionInProgressAsync:  (ThreadId: {Thread.CurrentThread.ManagedThreadId} / IsBackground: {Thread.CurrentThread.IsBackground})", LogType.DEBUG);
                        progress?.Report($"{Res.common_Excel}: {Res.common_Begin ?? string.Empty}");

                        // Each row is converted on a thread-pool thread. The list's Items are read
                        // from that thread while the conversion runs.
                        await Task.Run(() =>
                        {
                            foreach (var item in AsRequestStatusSnsNotiSendHistoryListVM.Items.Select(c => c.Payload))
                            {
                                Dictionary<string, string> dictionary_onerow = new Dictionary<string, string>();
                                // FixColumnAdd fills the row dictionary with this menu's fixed
                                // column set, taken from one payload item.
                                ExcelConvertManager.FixColumnAdd(MenuType.AS접수현황SNS알림관리_전송이력, dictionary_onerow, item);
                                dics.Add(dictionary_onerow);
                            }
                        });

                        // The DataTable is built from every collected row after the loop ends.
                        System.Data.DataTable dataTable = ObvoTo.UtilExcel.ConvertToDataTable(dics);
                        Dictionary<string, string?> dics1 = new Dictionary<string, string?>();
                        // The header block has a single entry, "조회기간". Its value is the current
                        // filter's start and end dates in yyyy-MM-dd form joined by a hyphen.
                        dics1.Add("조회기간", $"{QueryParameterVM.QueryFilterVM.CurrentQueryFilterItem.StartDate:yyyy-MM-dd}-{QueryParameterVM.QueryFilterVM.CurrentQueryFilterItem.EndDate:yyyy-MM-dd}");
                        ObvoTo.UtilExcel.PagingExcelExport(filepath, "유지관리종합정보_AS접수현황SNS알림관리_전송이력", dics1, dataTable);
                        progress?.Report($"{Res.common_Excel}: {Res.common_End ?? string.Empty}");
                    }, message: string.Empty);
                }
                else if (exportChoose == DialogReturnType.APPLY)
                {
                    // The all-records path fetches every page from the server again rather than
                    // using the loaded rows.
                    string? filepath = ObvoTo.UtilExcel.OpenExcelSaveDialog("유지관리종합정보_AS접수현황SNS알림관리_전송이력_전체");

                    if (string.IsNullOrEmpty(filepath)) { return; }

                    await RunActionInProgressAsync(async (progress) =>
                    {
                        LogUtil.AddLog($"RunActionInProgressAsync:  (ThreadId: {Thread.CurrentThread.ManagedThreadId} / IsBackground: {Thread.CurrentThread.IsBackground})", LogType.DEBUG);

                        progress?.Report($"{Res.common_Begin ?? string.Empty}");

                        // The page count is TotalItemsCount divided by 500 and rounded up; the
                        // 500d divisor keeps the fraction. For example, 1201 records give 2.402,
                        // so pages 1 to 3 are fetched. A total of 0 gives an empty range, so no
                        // page is fetched and an empty table is written.
                        int totalpage = (int)Math.Ceiling(AsRequestStatusSnsNotiSendHistoryListVM.TotalItemsCount / 500d);
                        var pages = Enumerable.Range(1, totalpage);

                        foreach (var page in pages)
                        {
                            // Each request asks for page number `page` with 500 rows, using the
                            // shared QueryParameterVM and AsAsync set to true. Its page size
                            // matches the 500 used to count the pages.
                            var parameter = new PaginationQueryItemViewModel<AsRequestStatusSnsNotificationManagementQueryParameterDtoViewModel>(
                                PageMoveType.FirstPage,        // gubun
                                0,                         // selectedRowIndex
                                page,                   // pageNo
                                500,                       // onePageRecord
                                QueryParameterVM // queryParameterVM (ViewModel 로직에 있는 매개변수)
                            )
                            {
                                AsAsync = true
                            };
                            progress?.Report($"엑셀 출력자료 조회중 {page}/{totalpage}");

                            // Calls MainVM directly instead of the list's page command, so the
                            // rows on screen do not change during export.
                            var remoteResult = await MainVM.DataQueryAsRequestStatusSnsNotiSendHistory(parameter);

                            // A page that comes back empty is passed over; a page that fails stops
                            // the export with an alert, and no file is written.
                            if (!remoteResult.QueryResult.IsSuccess)
                            {
                                // The error text combines the remote ErrorLog, the result code
                                // with its display error code, and the reason, on separate lines.
                                string errLog = $"{remoteResult.ErrorLog}\r\n- {remoteResult.QueryResult.ResultCode}({Res.common_ErrorCode}: {remoteResult.QueryResult.ResultErrorCodeDisplay})\r\n- {remoteResult.QueryResult.Reason}";
                                LogUtil.AddLog(errLog, LogType.ERROR);
                                // The alert is posted through BeginInvoke. The return then ends
                                // only the progress callback, and OnExcelExport resumes and
                                // reaches finally.
                                this.BeginInvoke(new System.Action(() => DialogManager.Alert(Overlay, $"엑셀 출력자료 조회 실패 {page}/{totalpage}\r\n{errLog}")));
                                return;
                            }
                            if (remoteResult.QueryResult.IsSuccess)
                            {
                                var result = remoteResult.ResultData.Items;
                                LogUtil.AddLog($"End Excel Export 서버조회종료 / 가공시작: {DateTime.Now.ToString("HH:mm:ss")}{")"}", LogType.ERROR);

                                // A null or empty page adds no rows. The loop still moves on to
                                // the next page after the delay.
                                if (!result.IsNullOrEmpty())
                                {
                                    await Task.Run(() =>
                                    {
                                        foreach (var item in result)
                                        {
                                            Dictionary<string, string> dictionary_onerow = new Dictionary<string, string>();
                                            ExcelConvertManager.FixColumnAdd(MenuType.AS접수현황SNS알림관리_전송이력, dictionary_onerow, item);
                                            dics.Add(dictionary_onerow);
                                        }
                                    });
                                }
                            }

                            // A 100 ms pause follows every page, so N pages add at least N times
                            // 100 ms to the export.
                            await Task.Delay(100);
                        }
                        progress?.Report("엑셀파일로 저장중...");
                        await Task.Delay(10);//엑셀 변환전에 강제로 텀주기 추가
                        // The rows are converted to a DataTable asynchronously and then written in
                        // one call. filepath is known to be non-empty because the empty case
                        // returned earlier.
                        await ObvoTo.UtilExcel.AllRowExcelExport(await ObvoTo.UtilExcel.ConvertToDataTableAsync(dics), filepath!, "유지관리종합정보_AS접수현황SNS알림관리_전송이력");

                    }, message: string.Empty);
                }
            }
            catch (Exception ex)
            {
                // Failures are only logged, and the user sees no alert from this catch. The busy
                // indicator is still cleared in finally.
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);
            }
            finally
            {
                IsBusy = false;
            }
        }

        /// <summary>
        /// 조회 명령 수행 가능 상태 여부 확인
        /// </summary>
        /// <returns>수행 가능 상태면 true, 아니면 false</returns>
        private bool CanQuery(object? obj)
        {
            return true;
        }

        /// <summary>
        /// 조회 명령 수행
        /// </summary>
        private async void OnQuery(object? obj)
        {
            try
            {
                // CanQuery returns true unconditionally, so this guard never returns early as
                // written.
                if (!CanQuery(obj))
                {
                    return;
                }

                LogUtil.AddLog($"조회: obj={obj}", LogType.INFO);

                // Passes QueryParameterVM itself, so QueryAsync's type check passes whenever that
                // property is set.
                await QueryAsync(QueryParameterVM);

            }
            catch (Exception ex)
            {
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);
            }
        }

        /// <summary>
        /// 초기화
        /// </summary>
        public override void InitiaizeVM([CallerMemberName] string caller = "")
        {
            base.InitiaizeVM(caller);
        }
        /// <summary>
        /// 조회, coller: InitReLoadCommand / OnQuery
        /// (인자 객체: loadParam = AsRequestStatusSnsNotificationManagementQueryParameterInfoDtoViewModel)
        /// </summary>
        public override async Task LoadAsync(object loadParam = null!, [CallerMemberName] string caller = "")
        {
            // The base load runs first; the copying and querying below follow its completion.
            await base.LoadAsync(loadParam, caller);

            // Only a query-parameter view model triggers a query. Any other argument, including
            // the default, sets LogStr, and the alert below shows it.
            if (loadParam is AsRequestStatusSnsNotificationManagementQueryParameterDtoViewModel qpVM)
            {
                // The supply and company selection is copied onto this view model's own parameter
                // object, which is the one QueryAsync actually sends.
                QueryParameterVM.SelectedSuyongga = qpVM.SelectedSuyongga;
                QueryParameterVM.CheckedSuyonggaList = qpVM.CheckedSuyonggaList;
                QueryParameterVM.SelectedCompany = qpVM.SelectedCompany;
                QueryParameterVM.CheckedCompanyList = qpVM.CheckedCompanyList;

                // Both view models must have a first filter item; otherwise the filter copying is
                // skipped with an error log, but the query below still runs.
                if (QueryParameterVM.QueryFilterVM.QueryFilterItems.FirstOrDefault() is QueryFilterBaseDtoViewModel filterItem
                   && qpVM.QueryFilterVM.QueryFilterItems.FirstOrDefault() is QueryFilterBaseDtoViewModel passedQpVM)
                {
                    filterItem.CommonCompanySelected = passedQpVM.CommonCompanySelected;
                    filterItem.SnsNotiReceiveNumber = passedQpVM.SnsNotiReceiveNumber;

                    // When a company is selected and the filter has a company list, the entry with
                    // the same CompanyId replaces the value copied just above. If no entry
                    // matches, the first entry in the list is used instead.
                    if (QueryParameterVM.SelectedCompany != null && !filterItem.CommonCompanyList.IsNullOrEmpty())
                    {
                        var selectedComapany = filterItem.CommonCompanyList.FirstOrDefault(i => i.CompanyId == QueryParameterVM.SelectedCompany.CompanyId)
                                             ?? filterItem.CommonCompanyList.FirstOrDefault();

                        filterItem.CommonCompanySelected = selectedComapany;
                    }

                    // The customer and management numbers are copied only when exactly one item is
                    // checked. With zero or several checked items, the filter keeps its previous
                    // numbers.
                    if (!qpVM.CheckedSuyonggaList.IsNullOrEmpty() && qpVM.CheckedSuyonggaList.Count() == 1)
                    {
                        var item = qpVM.CheckedSuyonggaList.First();
                        filterItem.SuyonggaCustomerNumber = item.SuyonggaInfo.CustomerNumber;
                        filterItem.SuyonggaManagementNumber = item.SuyonggaInfo.SuyonggaNumber;
                    }
                }
                else
                {
                    LogUtil.AddLog($"FilterItem is NULL", LogType.ERROR);
                }

                // QueryAsync uses loadParam only for its type check. The request itself is built
                // from QueryParameterVM, which now holds the copied values.
                await QueryAsync(loadParam);
            }
            else
            {
                LogStr = $"loadParam type mismatch: {loadParam}";
            }

            // QueryAsync clears LogStr in its finally block, so after the query branch this alert
            // does not repeat QueryAsync's own messages.
            if (!string.IsNullOrWhiteSpace(LogStr))
            {
                LogUtil.AddLog(LogStr, LogType.ERROR);
                DialogManager.Alert(Overlay, LogStr);
            }
        }

        /// <summary>
        /// 재조회, coller: OnSave / ReceiveMessenger
        /// (인자 객체: loadParam = 최초 loadParam)
        /// </summary>
        public override async Task ReLoadAsync(object loadParam = null!, [CallerMemberName] string caller = "")
        {
            // 불확실 loadParam 상태로 재조회는 불가
            await base.ReLoadAsync(LoadParam, caller);


        }

        /// <summary>
        /// 메신저 등록 초기화
        /// </summary>
        public override void InitMessaging([CallerMemberName] string caller = "")
        {
            base.InitMessaging(caller);

            // The messaging singleton is assigned after the base call; both registrations below
            // and the unregistrations in Dispose(bool) use it.
            MessagingService = MessagingManager.Instance;

            // A reload request acts only when its TargetList contains this menu's type; messages
            // aimed at other menus are logged and ignored.
            MessagingService.RegisterMessage<DataReloadRequestMessageWithTarget<MenuType>>(this, async (recipient, message) =>
            {
                LogUtil.AddLog($"recipient={recipient} / sender={message.Sender} / message={message} / ClassInstanceID={this.ClassInstanceID}");

                if (message is DataReloadRequestMessageWithTarget<MenuType> dataMsg && dataMsg.TargetList.Contains(MenuType.AS접수현황SNS알림관리_전송이력))
                {
                    await ReLoadAsync();
                }
            });

            MessagingService.RegisterMessage<MultiItemsSelectedMessage<SuyonggaTotalInfoDtoViewModel, MenuType>>(this, async (recipient, message) =>
            {
                LogUtil.AddLog($"recipient={recipient} / sender={message.Sender} / message={message} / ClassInstanceID={this.ClassInstanceID}");

                if (message is MultiItemsSelectedMessage<SuyonggaTotalInfoDtoViewModel, MenuType> dataMsg && dataMsg.TargetMenus.Contains(MenuType.AS접수현황SNS알림관리_전송이력))
                {
                }
            });

        }

        /// <summary>
        /// 개체 삭제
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
            // The cleanup is skipped once disposedValue is true. This override only reads that
            // flag and never sets it.
            if (!disposedValue)
            {
                if (disposing)
                {
                    // These removals mirror the constructor's AddHandler calls one for one, with
                    // the same source, event name and handler.
                    WeakEventManager<DorleZo.ItemsControlViewModel<AsRequestStatusSnsNotificationManagementQueryParameterDtoViewModel, AsRequestStatusSnsNotificationInfoDtoViewModel>, RunResultEventArgs>.RemoveHandler(AsRequestStatusSnsNotiSendHistoryListVM, "RunCompleted", RunCompleted);
                    WeakEventManager<DorleZo.ItemsControlViewModel<AsRequestStatusSnsNotificationManagementQueryParameterDtoViewModel, AsRequestStatusSnsNotificationInfoDtoViewModel>, EventArgs>.RemoveHandler(AsRequestStatusSnsNotiSendHistoryListVM, "ItemsLoaded", ItemsLoaded);
                    WeakEventManager<DorleZo.ItemsControlViewModel<AsRequestStatusSnsNotificationManagementQueryParameterDtoViewModel, AsRequestStatusSnsNotificationInfoDtoViewModel>, NotifyCollectionChangedEventArgs>.RemoveHandler(AsRequestStatusSnsNotiSendHistoryListVM, "ItemCollectionChanged", ItemCollectionChanged);
                    WeakEventManager<DorleZo.ItemsControlViewModel<AsRequestStatusSnsNotificationManagementQueryParameterDtoViewModel, AsRequestStatusSnsNotificationInfoDtoViewModel>, DorleZo.ItemsControlViewModel<AsRequestStatusSnsNotificationManagementQueryParameterDtoViewModel, AsRequestStatusSnsNotificationInfoDtoViewModel>.ItemSelectionChangedEventArgs>.RemoveHandler(AsRequestStatusSnsNotiSendHistoryListVM, "ItemSelectionChanged", ItemSelectionChanged);
                    WeakEventManager<DorleZo.ItemsControlViewModel<AsRequestStatusSnsNotificationManagementQueryParameterDtoViewModel, AsRequestStatusSnsNotificationInfoDtoViewModel>, DorleZo.ItemsControlViewModel<AsRequestStatusSnsNotificationManagementQueryParameterDtoViewModel, AsRequestStatusSnsNotificationInfoDtoViewModel>.ItemSelectionChangedEventArgs>.RemoveHandler(AsRequestStatusSnsNotiSendHistoryListVM, "ItemCheckedChanged", ItemCheckedChanged);
                    WeakEventManager<DorleZo.ItemsControlViewModel<AsRequestStatusSnsNotificationManagementQueryParameterDtoViewModel, AsRequestStatusSnsNotificationInfoDtoViewModel>, DorleZo.ItemsControlViewModel<AsRequestStatusSnsNotificationManagementQueryParameterDtoViewModel, AsRequestStatusSnsNotificationInfoDtoViewModel>.CellSelectionChangedEventArgs>.RemoveHandler(AsRequestStatusSnsNotiSendHistoryListVM, "SelectedCellCollectionChanged", SelectedCellCollectionChanged);
                    WeakEventManager<DorleZo.ItemsControlViewModel<AsRequestStatusSnsNotificationManagementQueryParameterDtoViewModel, AsRequestStatusSnsNotificationInfoDtoViewModel>, DorleZo.ItemsControlViewModel<AsRequestStatusSnsNotificationManagementQueryParameterDtoViewModel, AsRequestStatusSnsNotificationInfoDtoViewModel>.CellDoubleClickEventArgs>.RemoveHandler(AsRequestStatusSnsNotiSendHistoryListVM, "CellDoubleClick", CellDoubleClick);

                    // Drops both message types registered in InitMessaging, so neither handler
                    // runs after disposal.
                    MessagingService.UnregisterAllMessages<DataReloadRequestMessageWithTarget<MenuType>>(this);
                    MessagingService.UnregisterAllMessages<MultiItemsSelectedMessage<SuyonggaTotalInfoDtoViewModel, MenuType>>(this);
                }
            }

            // The base disposal runs on every call, whether or not the cleanup above ran.
            base.Dispose(disposing);
        }
        #endregion // public functions:

        #region // private functions:
        /// <summary>
        /// INF 조회
        /// </summary>
        /// <param name="loadParam">조회 매개변수</param>
        public async Task QueryAsync(object? loadParam)
        {
            // Clearing LogStr on entry keeps messages from an earlier call out of this call's
            // alert.
            LogStr = "";
            try
            {
                if (loadParam is AsRequestStatusSnsNotificationManagementQueryParameterDtoViewModel qpVM)
                {
                    await RunActionInProgressAsync(async (progress) =>
                    {
                        LogUtil.AddLog($" (ThreadId: {Thread.CurrentThread.ManagedThreadId} / IsBackground: {Thread.CurrentThread.IsBackground})", LogType.DEBUG);
                        progress?.Report($"{Res.common_Begin ?? string.Empty}");

                        // The first query always requests page 1 with 100 rows, using
                        // QueryParameterVM rather than the passed qpVM. AsAsync is false here,
                        // unlike the 500-row export requests.
                        var param = new PaginationQueryItemViewModel<AsRequestStatusSnsNotificationManagementQueryParameterDtoViewModel>(
                            PageMoveType.FirstPage,         // gubun
                            0,                         // selectedRowIndex
                            1,                         // pageNo
                            100,                       // onePageRecord
                            QueryParameterVM // queryParameterVM (ViewModel 로직에 있는 매개변수)
                        )
                        {
                            AsAsync = false,
                        };
                        // The parameter is recorded before execution. ItemsLoaded later replaces
                        // it with the list's own parameter when that is non-null.
                        LastPageQueryParam = param;
                        // The page command runs on a thread-pool thread. The awaited task
                        // completes when Execute returns, and work that Execute starts without
                        // blocking may still be running at that point.
                        await Task.Run(() => AsRequestStatusSnsNotiSendHistoryListVM.PageQueryCommand.Execute(LastPageQueryParam));

                        progress?.Report($"{Res.common_End ?? string.Empty}");
                    }, message: Res.common_OnQuery);
                }
                else
                {
                    var query2Log = $"loadParam type mismatch: {loadParam}";

                    // LogStr was cleared on entry, so at this point it is empty and the mismatch
                    // text alone becomes the message.
                    if (string.IsNullOrWhiteSpace(LogStr))
                    {
                        LogStr = query2Log ?? string.Empty;
                    }
                    else
                    {
                        LogStr = LogStr + "\r\n---------------\r\n" + query2Log;
                    }
                }

                // Non-empty LogStr here means a type mismatch. The busy indicator is stopped
                // before the alert so it does not stay up behind the dialog.
                if (!string.IsNullOrWhiteSpace(LogStr))
                {
                    IsBusy = false;//작업표시자 중지
                    LogUtil.AddLog(LogStr, LogType.ERROR);
                    DialogManager.Alert(Overlay, LogStr);
                }

                return;
            }
            catch (Exception ex)
            {
                // Exceptions are logged but not shown to the user. finally still clears LogStr and
                // IsBusy.
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);
                IsBusy = false;
                return;
            }
            finally
            {
                // Runs on every exit path, so LogStr and the busy indicator are always reset after
                // a query attempt.
                LogStr = "";
                IsBusy = false;//작업표시자 중지
            }
        }

        private void RunCompleted(object? sender, RunResultEventArgs e)
        {
            LogUtil.AddLog($"RunCompleted /  ThreadId={System.Threading.Thread.CurrentThread.ManagedThreadId} / IsBackground={System.Threading.Thread.CurrentThread.IsBackground}");

            RunResult runResult = e.RunResult;

            // Only failed runs are reported, as an alert with the run's Reason posted through
            // BeginInvoke. Successful runs are only logged.
            if (!runResult.IsSuccess)
            {
                string? errLog = null;
                errLog = runResult.Reason;

                // 메시지 표시(최초 로딩 시 UI 인터럭션 가능한 환경이 활성화 된 상태에서 실제 화면 구현)
                this.BeginInvoke(new System.Action(() =>
                {
                    DialogManager.Alert(Overlay, errLog);
                }));
            }
        }

        private void ItemsLoaded(object? sender, EventArgs e)
        {
            LogUtil.AddLog($"ItemsLoaded / {AsRequestStatusSnsNotiSendHistoryListVM.SelectionMode} /  ThreadId={System.Threading.Thread.CurrentThread.ManagedThreadId} / IsBackground={System.Threading.Thread.CurrentThread.IsBackground}");

            // 항목 로딩 시마다 상태 업데이트
            if (AsRequestStatusSnsNotiSendHistoryListVM is not null)
            {
                // tag is the number of items now held by the list, used in the status text below.
                int tag = AsRequestStatusSnsNotiSendHistoryListVM.Items.Count;

                var parameter = AsRequestStatusSnsNotiSendHistoryListVM.PageQueryDelegateParameter;

                // A null parameter leaves the previously recorded LastPageQueryParam in place.
                if (parameter != null)
                {
                    LastPageQueryParam = parameter;
                }

                // For example, 37 loaded items with no AttachedData produce "신규 데이터 로드: 37항목 / ",
                // and the word AttachedData is appended only when that property is set.
                AsRequestStatusSnsNotiSendHistoryListVM.PaginationInfo = $"신규 데이터 로드: {tag}항목 / {((AsRequestStatusSnsNotiSendHistoryListVM.AttachedData != null) ? $"AttachedData" : "")} ";
            }


        }

        private void ItemCollectionChanged(object? sender, NotifyCollectionChangedEventArgs e)
        {
            ListCollectionView? itemCollectionView = AsRequestStatusSnsNotiSendHistoryListVM.ItemCollectionView;
            // Only logs the change. Nothing is logged when the list has no collection view yet.
            if (itemCollectionView != null)
            {
                LogUtil.AddLog($"ItemCollectionChanged / Total Count: {itemCollectionView.Count} / Action: {e.Action} / OldItems: {e.OldItems?.Count} / NewItems: {e.NewItems?.Count} / ThreadId={System.Threading.Thread.CurrentThread.ManagedThreadId} / IsBackground={System.Threading.Thread.CurrentThread.IsBackground}");
            }
        }

        private void ItemSelectionChanged(object? sender, DorleZo.ItemsControlViewModel<AsRequestStatusSnsNotificationManagementQueryParameterDtoViewModel, AsRequestStatusSnsNotificationInfoDtoViewModel>.ItemSelectionChangedEventArgs e)
        {
            LogUtil.AddLog($"ItemSelectionChanged / {AsRequestStatusSnsNotiSendHistoryListVM.SelectionMode} / {e.Items.Count()} / ThreadId={System.Threading.Thread.CurrentThread.ManagedThreadId} / IsBackground={System.Threading.Thread.CurrentThread.IsBackground}");

            // Only the first selected item is used. An empty selection leaves
            // SelectedMeteringSnsNotiItem and the pagination text unchanged.
            var selectedItem = e.Items.FirstOrDefault();
            if (selectedItem != null)
            {
                // The status text becomes the company name and send result joined by a slash.
                AsRequestStatusSnsNotiSendHistoryListVM.PaginationInfo = $"{selectedItem.Payload.CompanyNameDisplay}/{selectedItem.Payload.SendResult}";
                SelectedMeteringSnsNotiItem = selectedItem.Payload;
            }
        }

        private void ItemCheckedChanged(object? sender, DorleZo.ItemsControlViewModel<AsRequestStatusSnsNotificationManagementQueryParameterDtoViewModel, AsRequestStatusSnsNotificationInfoDtoViewModel>.ItemSelectionChangedEventArgs e)
        {
            LogUtil.AddLog($"ItemCheckedChanged / {e.Items.Count()} / ManagedThreadId={System.Threading.Thread.CurrentThread.ManagedThreadId}  / IsBackground={System.Threading.Thread.CurrentThread.IsBackground}");

            // The text is rebuilt from all checked items in the list, not only from the items
            // carried in e, so it always reflects the full checked set.
            AsRequestStatusSnsNotiSendHistoryListVM.PaginationInfo = AsRequestStatusSnsNotiSendHistoryListVM.CheckedItems.Select(i => i.Payload.CompanyNameDisplay).AggregatedPrint(false, ",", 1, "항목");
        }

        private void SelectedCellCollectionChanged(object? sender, DorleZo.ItemsControlViewModel<AsRequestStatusSnsNotificationManagementQueryParameterDtoViewModel, AsRequestStatusSnsNotificationInfoDtoViewModel>.CellSelectionChangedEventArgs e)
        {
            LogUtil.AddLog($"SelectedCellCollectionChanged / {AsRequestStatusSnsNotiSendHistoryListVM.SelectionMode} / {AsRequestStatusSnsNotiSendHistoryListVM.SelectionUnit} / {e.Cells.Count()} / ThreadId={System.Threading.Thread.CurrentThread.ManagedThreadId} / IsBackground={System.Threading.Thread.CurrentThread.IsBackground}");

            int displayIndex = -1;
            bool isFrozen = false;
            string? displanName = null;

            SelectableItemViewModel<AsRequestStatusSnsNotificationInfoDtoViewModel>? selectedItem = null;

            // The handler reads the list's CurrentCell rather than the cells in e.
            DataGridCellInfo cell = AsRequestStatusSnsNotiSendHistoryListVM.CurrentCell;
            if (cell.IsValid)
            {
                var column = cell.Column;
                selectedItem = cell.Item as SelectableItemViewModel<AsRequestStatusSnsNotificationInfoDtoViewModel>;

                isFrozen = column.IsFrozen;
                displayIndex = column.DisplayIndex;
                // A column without a header is logged as "TemplateCol".
                displanName = column.Header?.ToString() ?? "TemplateCol";

                LogUtil.AddLog($"Selected DataGridCell:  displayIndex={displayIndex} / displanName={displanName} / isFrozen={isFrozen}");
            }

            // The selected item follows the current cell only in cell selection mode. There, an
            // invalid current cell sets it to null; in other modes ItemSelectionChanged updates it
            // instead.
            if (AsRequestStatusSnsNotiSendHistoryListVM.SelectionUnit == DataGridSelectionUnit.Cell)
            {
                SelectedMeteringSnsNotiItem = selectedItem?.Payload;
            }
        }

        private async void CellDoubleClick(object? sender, DorleZo.ItemsControlViewModel<AsRequestStatusSnsNotificationManagementQueryParameterDtoViewModel, AsRequestStatusSnsNotificationInfoDtoViewModel>.CellDoubleClickEventArgs e)
        {
            LogUtil.AddLog($"CellDoubleClick / {AsRequestStatusSnsNotiSendHistoryListVM.SelectionMode} / {AsRequestStatusSnsNotiSendHistoryListVM.SelectionUnit} / {e.Cells.Count()} / ThreadId={System.Threading.Thread.CurrentThread.ManagedThreadId} / IsBackground={System.Threading.Thread.CurrentThread.IsBackground}");

            var selectedRowItem = e.RowItem;
            // FirstOrDefault on cell infos yields a default cell when the list is empty, and its
            // IsValid check then skips the column logging.
            DataGridCellInfo cell = e.Cells.FirstOrDefault();
            if (cell.IsValid)
            {
                var column = cell.Column;

                var isFrozen = column.IsFrozen;
                var displayIndex = column.DisplayIndex;
                var displanName = column.Header ?? "TemplateCol";
                LogUtil.AddLog($"Selected Cell By DoubleClick:  displayIndex={displayIndex} / displanName={displanName} / isFrozen={isFrozen}");
            }
            // A double-click only writes log entries; it does not change the selection or open
            // anything.
            if (selectedRowItem != null)
            {
                LogUtil.AddLog($"Selected RowItem By DoubleClick:  SuyName=" + selectedRowItem?.CompanyNameDisplay);
            }

        }

        private void BookMarkStatusChanged(object? sender, LanvoRix.BookMarkStatusChangedEventArgs e)
        {
        }


        #endregion // private functions:
    }
}
