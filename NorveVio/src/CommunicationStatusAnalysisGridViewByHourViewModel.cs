/*
 * Drives a dialog that shows hourly communication-status rows for a set of targets. The
 * constructor builds a date filter bar and wires its query and export buttons to this view model.
 * LoadAsync takes the targets and filter type from the caller's parameter, resets the date range
 * and runs QueryAsync. QueryAsync asks MainVM for the rows and stores them in
 * CommStatusAalysisGridViewDtoVM and FilterDtoList. The grid filter command then narrows or marks
 * those rows through FilterQueryAsync. Excel export writes the loaded rows to a workbook.
 */
using LanvoRix;
using FensaTia;
using FensaTia.Localization;
using ObvoTo;
using DorleZo;
using CommunityToolkit.Mvvm.Input;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Input;

namespace NorveVio
{
    /// <summary>
    /// Uses IsBusy, LogStr, Overlay, RunActionInProgressAsync and BeginInvoke from its base class;
    /// each query or filter run sets IsBusy and clears it again in its finally block.
    /// </summary>
    public class CommunicationStatusAnalysisGridViewByHourViewModel : DialogViewModel
    {
        /// <summary>
        /// Starts null, so the null check in the constructor always builds the filter bar when the
        /// object is created.
        /// </summary>
        private QueryFilterViewModel _queryFilterVM = null;
        public ViewModelMain MainVM { set; get; }
        public UserItemInfo UserInfo { set; get; }
        public QueryFilterViewModel QueryFilterVM { get => _queryFilterVM; set => SetProperty(ref _queryFilterVM, value); }
        /// <summary>
        /// Stays 미지정 until LoadAsync copies a filter type from its parameter; QueryAsync sends
        /// whatever value is here.
        /// </summary>
        public TargetFilterType TargetFilter { get => _targetFilter; set => SetProperty(ref _targetFilter, value); }
        private TargetFilterType _targetFilter = TargetFilterType.미지정;
        /// <summary>
        /// Starts as an empty sequence rather than null, so a query that runs before any load sends
        /// an empty target list.
        /// </summary>
        public IEnumerable<int> TargetIdList { get => _targetIdList; set => SetProperty(ref _targetIdList, value); }
        private IEnumerable<int> _targetIdList = Enumerable.Empty<int>();
        private string _targetDisplayText;
        public string TargetDisplayText { get => _targetDisplayText; set => SetProperty(ref _targetDisplayText, value); }
        private string _targetDisplayTooltipText;
        public string TargetDisplayTooltipText { get => _targetDisplayTooltipText; set => SetProperty(ref _targetDisplayTooltipText, value); }
        public CommunicationViewFilterDtoViewModel CommViewFilterDtoVM { get => _commViewFilterDtoVM; set => SetProperty(ref _commViewFilterDtoVM, value); }
        public CommunicationStatusAnalysisGridViewByHourDtoViewModel CommStatusAalysisGridViewDtoVM { get => _commStatusAalysisGridViewDtoVM; set => SetProperty(ref _commStatusAalysisGridViewDtoVM, value); }
        /// <summary>
        /// Holds the rows the grid shows. After a query it is the full row list; after a grid
        /// filter it is a lazy projection over those same rows.
        /// </summary>
        public IEnumerable<CommunicationHistoryTotalDtoViewModel> FilterDtoList { get => _filterDtoList; set => SetProperty(ref _filterDtoList, value); }

        private CommunicationViewFilterDtoViewModel _commViewFilterDtoVM = null;
        private CommunicationStatusAnalysisGridViewByHourDtoViewModel _commStatusAalysisGridViewDtoVM = null;
        private IEnumerable<CommunicationHistoryTotalDtoViewModel> _filterDtoList = null;

        private RelayCommand<object> _queryCommand;
        /// <summary>
        /// Created once on first access; CanQuery always returns true, so the command is never
        /// disabled.
        /// </summary>
        public ICommand QueryCommand => _queryCommand ?? (_queryCommand = new RelayCommand<object>(OnQuery, CanQuery));

        private RelayCommand<object> _excelExportCommand;
        public ICommand ExcelExportCommand => _excelExportCommand ?? (_excelExportCommand = new RelayCommand<object>(OnExcelExport, CanExcelExport));

        private RelayCommand<object> _gridFilterQueryCommand;
        public ICommand GridFilterQueryCommand => _gridFilterQueryCommand ?? (_gridFilterQueryCommand = new RelayCommand<object>(OnGridFilterQuery, CanGridFilterQuery));

        public CommunicationStatusAnalysisGridViewByHourViewModel(ViewModelBase parentViewModel = null) : base(parentViewModel)
        {
            // Gives the instance a readable label.
            WhoAmI = "통신현황 분석_표보기(시)  VM";
            TitleText = UtilExtensions.GetDisplayAttributeInfo(MenuType.통신현황분석_시_표보기);
            MainVM = ViewModelMain.Instance;
            UserInfo = MainVM.AppConfig.UserInfo;

            // Holds an empty result until the first successful query replaces it, so
            // FilterQueryAsync and the export can read its rows before any query.
            CommStatusAalysisGridViewDtoVM = new(this);
            // Holds the receive, collection and communication thresholds and the fault filter type
            // that OnGridFilterQuery passes to FilterQueryAsync.
            CommViewFilterDtoVM = new(100, 0, 100, 0, this, false, 100, 0);

            if (QueryFilterVM is null)
            {
                QueryFilterVM = new(this);
                // The default range runs from seven days before midnight today to the end of
                // today. For example, if today is day 10, it starts at day 3 00:00 and ends at day
                // 10 end of day.
                var dtNow = UtilExtensions.StartOfDay(DateTime.Now);
                int dayRangeMax = 93;
                QueryFilterByDateTimeBeginEndDtoViewModel qfItemInfo = new(this)
                {
                    UseDateFixed = true,
                    SelectableDayRangeMaxOrg = 365,
                    DayRangeMax = dayRangeMax,
                    StartDate = dtNow.AddDays(-7),
                    EndDate = UtilExtensions.EndOfDay(dtNow),
                    DateTitle = Res.common_RegisterStartEndDate,
                    QueryFilterGroupTitle = Res.common_QueryFilter,
                };
                // Only one filter item is added and it is made current, so every later read of
                // CurrentQueryFilterItem refers to this date range.
                QueryFilterVM.QueryFilterItems.Add(qfItemInfo);
                QueryFilterVM.CurrentQueryFilterItem = qfItemInfo;
                QueryFilterVM.HasMoreFilters = false;
                // The filter bar's query and export buttons call this view model's commands.
                QueryFilterVM.QueryCommand = QueryCommand;
                QueryFilterVM.ExcelExportCommand = ExcelExportCommand;
            }
        }

        public bool CanQuery(object obj) { return true; }
        /// <summary>
        /// Nothing awaits an async void handler, so this handler must catch every exception itself.
        /// It logs the exception and clears IsBusy so the screen does not stay busy.
        /// </summary>
        public async void OnQuery(object obj)
        {
            try
            {
                await QueryAsync();
            }
            catch (Exception ex)
            {
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR, LogSrcType.PC, true);
                IsBusy = false;
            }
        }

        private bool CanExcelExport(object obj) { return true; }

        private async void OnExcelExport(object obj)
        {
            string filepath;

            try
            {
                if (!CanExcelExport(obj)) { return; }
                LogUtil.AddLog($$"""{{Res.common_Excel}} 내보내기: obj={obj}""", LogType.INFO, LogSrcType.PC, true);

                // A null or empty path ends the export before any work or progress is shown.
                filepath = UtilExcel.OpenExcelSaveDialog("통신현황 트랜드(시)");
                if (string.IsNullOrEmpty(filepath)) { return; }

                await RunActionInProgressAsync(
                    async (progress) =>
                    {
                        LogUtil.AddLog($"RunActionInProgressAsync:  (ThreadId: {Thread.CurrentThread.ManagedThreadId} / IsBackground: {Thread.CurrentThread.IsBackground})");
                        progress?.Report(Res.common_Excel + ": " + Res.common_Begin);

                        // The worker thread fills the list and the await finishes before
                        // ConvertToDataTable reads it, so the list is never used from two threads
                        // at once.
                        List<Dictionary<string, string>> dics = [];
                        await Task.Run(() =>
                        {
                            // Reads the full query result, not FilterDtoList, so the workbook
                            // holds every loaded row whatever fault filter is on the grid.
                            foreach (var item in CommStatusAalysisGridViewDtoVM.CommunicationHistoryTotalDtoVM.Select(c => c))
                            {
                                Dictionary<string, string> dic = [];

                                // Each row fills its own new dictionary using this menu's column
                                // set, and each filled dictionary becomes one row of the data
                                // table.
                                ExcelConvertManager.FixColumnAdd(MenuType.통신현황분석_시_표보기, dic, item);
                                dics.Add(dic);
                            }
                        });
                        var resultDT = UtilExcel.ConvertToDataTable(dics);

                        // Header info for the sheet. The period is the current start and end
                        // joined by '-', each in yyyy-MM-dd form. A null target text is written as
                        // an empty string.
                        var optionDicInfo = new Dictionary<string, string>()
                        {
                            { "조회기간", QueryFilterVM.CurrentQueryFilterItem.StartDate.ToString("yyyy-MM-dd")+"-"+QueryFilterVM.CurrentQueryFilterItem.EndDate.ToString("yyyy-MM-dd") },
                            { "항목", TargetDisplayText ?? "" },

                        };
                        // The sheet and dialog title match the progress text of QueryAsync.
                        UtilExcel.PagingExcelExport(filepath, "통신현황 트랜드(시)", optionDicInfo, resultDT);

                        progress?.Report(Res.common_Excel + ": " + Res.common_End);
                    });
            }
            catch (Exception ex)
            {
                // The export never sets IsBusy, so unlike the query handlers this one only logs
                // the exception.
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR, LogSrcType.PC, true);
            }
        }

        public bool CanGridFilterQuery(object obj) { return true; }
        /// <summary>
        /// Always filters with the view model's own CommViewFilterDtoVM, not with the command
        /// parameter.
        /// </summary>
        public async void OnGridFilterQuery(object obj)
        {
            try
            {
                await FilterQueryAsync(CommViewFilterDtoVM);
            }
            catch (Exception ex)
            {
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR, LogSrcType.PC, true);
                IsBusy = false;
            }
        }

        public override bool CanManualView(object obj) { return base.CanManualView(obj); }
        public override void OnManualView(object obj)
        {
            base.OnManualView(obj);

            // After the base handling, asks the overlay to open the web manual menu with
            // ManualLinkUrl as its parameter.
            Overlay.RequestMenu(MenuType.MANUAL_WEB, loadParam: ManualLinkUrl);
        }


        /// <summary>
        /// 화면 초기화
        /// 해당 화면의 속성에 대한 초기화를 시킨다.
        /// 해당 화면의 한번 로드한 후 다음에 다시 로드할때 Constructor(생성자) 대신 InitiaizeVM()를 호출한다.
        /// </summary>
        /// <param name="caller"></param>
        public override void InitiaizeVM([CallerMemberName] string caller = "")
        {
            base.InitiaizeVM(caller);
        }

        /// <summary>
        /// 화면 로드
        /// 페이지정보[PageInfo]의 LoadParam는 페이지 넘어올 때 넘어오는 매개변수정보입니다.
        /// LoadParam를 호출하기전에 해당 화면의 속성 초기화가 필요하면 InitiaizeVM()를 호출한다.
        /// </summary>
        /// <param name="loadParam"></param>
        /// <param name="caller"></param>
        /// <returns></returns>
        public override async Task LoadAsync(object loadParam = null, [CallerMemberName] string caller = "")
        {
            await base.LoadAsync(loadParam, caller);

            // Only this parameter type sets the targets and starts a query. Any other value,
            // including null, leaves the targets and grid as they were.
            if (loadParam is CommunicationStatusAnalysisOverallByHourQueryParameterDtoViewModel paramDtoVM)
            {
                TargetIdList = paramDtoVM.TargetIdList;
                TargetFilter = paramDtoVM.TargetFilter;
                // An empty target list shows 전체 in both the text and the tooltip. Otherwise the
                // caller's texts are shown as given.
                TargetDisplayText = TargetIdList.Count() == 0 ? "전체" : paramDtoVM.TargetDisplayText;
                TargetDisplayTooltipText = TargetIdList.Count() == 0 ? "전체" : paramDtoVM.TargetDisplayTooltipText;

                // Every such load resets the range to the last seven days through the end of
                // today, replacing any range chosen before.
                QueryFilterVM.CurrentQueryFilterItem.StartDate = DateTime.Today.AddDays(-7);
                QueryFilterVM.CurrentQueryFilterItem.EndDate = DateTime.Today.EndOfDay();

                // Runs after the targets are set, because QueryAsync reads TargetIdList and
                // TargetFilter.
                await QueryAsync();
            }
        }

        public override async Task ReLoadAsync(object loadParam = null, [CallerMemberName] string caller = "")
        {
            await base.ReLoadAsync(LoadParam, caller);
        }

        /// <summary>
        /// 화면에서 수신/등록하고 메시지처리하는 기능 초기화를 진행한다.
        /// MainVM.Instance.AddMessageSignalRecv(), MainVM.Instance.RemoveMessageSignalRecv()는 화면에서 IsSubscribing 속성 처리한다.
        /// 화면의 [PageInfo].[Destationable]속성이 true 일 경우 화면이 닫혀도 메시지 처리, false 일 경우 화면닫히면 메시지 처리하지 않음.
        /// </summary>
        public override void InitMessaging([CallerMemberName] string caller = "")
        {
            base.InitMessaging(caller);
            // Assigned after the base setup has run.
            this.MessagingService = MessagingManager.Instance;
        }

        /// <summary>
        /// 화면 종료 시 처리
        /// 특별한 경우가 아니면 ViewModel 의 IsSubscribing 속성 false 대신 Destroyed()  사용을 권장합니다.
        /// MainVM.Instance.AddMessageSignalRecv(), MainVM.Instance.RemoveMessageSignalRecv()는 화면에서 IsSubscribing 속성 처리한다.
        /// 화면의 [PageInfo].[Destationable]속성이 true 일 경우 화면이 닫혀도 메시지 처리, false 일 경우 화면닫히면 메시지 처리하지 않음.
        /// </summary>
        public override void Destroyed()
        {
            base.Destroyed();
        }


        public async Task QueryAsync(object loadParam = null, [CallerMemberName] string caller = "")
        {
            string errorLog = null;
            string errorLog2 = null;

            try
            {
                // Set before the progress run, and cleared both in the catch block and in the
                // finally block.
                IsBusy = true;

                await RunActionInProgressAsync(
                    async (progress) =>
                    {
                        LogUtil.AddLog($@"RunActionInProgressAsync:  (ThreadId: {Thread.CurrentThread.ManagedThreadId} / IsBackground: {Thread.CurrentThread.IsBackground})");

                        progress?.Report(Res.common_Begin ?? "");

                        progress?.Report("통신현황 트랜드(시)");
                        // The query uses the targets and filter type from the last load, with the
                        // filter bar's current start and end.
                        var queryResult = await MainVM.DataQueryCommunicationStatusAnalysisGridViewByHour(
                            TargetIdList,
                            TargetFilter,
                            QueryFilterVM.CurrentQueryFilterItem.StartDate,
                            QueryFilterVM.CurrentQueryFilterItem.EndDate
                        );

                        // On success the grid result is replaced and FilterDtoList goes back to
                        // the full rows, so any fault filter applied before is dropped.
                        RunResult result = queryResult.QueryResult;
                        if (result.IsSuccess)
                        {
                            CommStatusAalysisGridViewDtoVM = queryResult.ResultData;
                            FilterDtoList = CommStatusAalysisGridViewDtoVM.CommunicationHistoryTotalDtoVM;
                        }
                        else
                        {
                            errorLog = queryResult.ErrorLog;
                            // When the query returns no error text, the message is built from the
                            // result code, its error code display and the reason, each on its own
                            // '- ' line.
                            if (string.IsNullOrWhiteSpace(errorLog))
                            {
                                errorLog = $"{errorLog}\r\n- {result.ResultCode}({Res.common_ErrorCode}: {result.ResultErrorCodeDisplay})\r\n- {result.Reason}";
                            }
                            else
                            {
                                errorLog += $"\r\n---------------\r\n{errorLog}\r\n- {result.ResultCode}({Res.common_ErrorCode}: {result.ResultErrorCodeDisplay})\r\n- {result.Reason}";
                            }
                        }

                        // A blank error text leaves LogStr unchanged, so only a non-blank message
                        // reaches the alert below.
                        if (!string.IsNullOrWhiteSpace(errorLog))
                        {
                            LogStr = errorLog ?? "";
                        }

                        if (!string.IsNullOrWhiteSpace(LogStr))
                        {
                            LogStr = LogStr + "\r\n" + errorLog2;
                        }
                        else
                        {
                            LogStr = errorLog2 ?? "";
                        }

                        // The alert is shown only when some message text remains; a successful
                        // query shows no dialog.
                        if (!string.IsNullOrWhiteSpace(LogStr))
                        {
                            DialogManager.Alert(Overlay, LogStr);
                        }

                        progress?.Report(Res.common_End ?? "");
                    },
                    Res.common_OnQuery);
            }
            catch (Exception ex)
            {
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR, LogSrcType.PC, true);
                IsBusy = false;
            }
            finally
            {
                // Clearing LogStr here makes each run start with no message left from the one
                // before, whether it succeeded or threw.
                LogStr = "";

                IsBusy = false;
            }
        }

        public async Task FilterQueryAsync(object loadParam = null, [CallerMemberName] string caller = "")
        {
            string errorLog = null;
            string errorLog2 = null;

            try
            {
                IsBusy = true;
                // The as cast turns null or any other type into null. In that case the whole
                // progress run is skipped and only IsBusy is set and cleared.
                var param = loadParam as CommunicationViewFilterDtoViewModel;
                if (param != null)
                {
                    await RunActionInProgressAsync(
                        async (progress) =>
                        {
                            LogUtil.AddLog($@"RunActionInProgressAsync:  (ThreadId: {Thread.CurrentThread.ManagedThreadId} / IsBackground: {Thread.CurrentThread.IsBackground})");

                            progress?.Report(Res.common_Begin ?? "");

                            // Filtering needs loaded rows; with none, the else branch reports an
                            // error instead.
                            if (CommStatusAalysisGridViewDtoVM.CommunicationHistoryTotalDtoVM.Count() != 0)
                            {
                                progress?.Report("통신현황 분석 표보기(일) 불량필터");

                                var dtos = CommStatusAalysisGridViewDtoVM.CommunicationHistoryTotalDtoVM;

                                // A filter type that matches neither branch leaves FilterDtoList
                                // as it was.
                                if (param.SelectedFaultyFilterType == FaultyFilterType.불량표시)
                                {
                                    // The 불량표시 (mark) filter keeps every row and only applies the
                                    // receive, collection and communication thresholds so the grid
                                    // can mark rows. The Select is lazy, so ToAlarmValueSet runs
                                    // again each time the grid enumerates FilterDtoList.
                                    FilterDtoList = dtos
                                        .Select(c => ToAlarmValueSet(c, param))
                                        ;
                                }
                                if (param.SelectedFaultyFilterType == FaultyFilterType.불랑필터)
                                {
                                    // The 불랑필터 (filter) first applies the thresholds, then keeps a
                                    // row when any one of its three rates is below its threshold.
                                    // For example, with thresholds 100/100/100, a row at
                                    // 100/99.5/100 is kept and a row at 100/100/100 is dropped.
                                    // The comparison is strict, so a rate equal to its threshold
                                    // passes.
                                    FilterDtoList = dtos
                                        .Select(c => ToAlarmValueSet(c, param))
                                        .Where(c => c.ReceiveSuccessRate < param.RcvValue || c.GumchimSuccessRate < param.GumchimValue || c.CommunicationSuccessRate < param.CommValue)
                                        ;
                                }

                                if (!string.IsNullOrWhiteSpace(errorLog))
                                {
                                    LogStr = errorLog ?? "";
                                }

                                if (!string.IsNullOrWhiteSpace(LogStr))
                                {
                                    LogStr = LogStr + "\r\n" + errorLog2;
                                }
                                else
                                {
                                    LogStr = errorLog2 ?? "";
                                }

                                if (!string.IsNullOrWhiteSpace(LogStr))
                                {
                                    DialogManager.Alert(Overlay, LogStr);
                                }
                            }
                            else
                            {
                                // With no loaded rows, the message is logged and the alert is
                                // queued through BeginInvoke instead of being shown directly.
                                LogStr = $"loadParam is Null or Type Mismatch! loadParam={loadParam}";
                                LogUtil.AddLog($"{LogStr}", LogType.ERROR, LogSrcType.PC, true);
                                BeginInvoke(() =>
                                {
                                    DialogManager.Alert(Overlay, LogStr);
                                });
                            }


                            progress?.Report(Res.common_End ?? "");
                        },
                        Res.common_OnQuery);
                }
            }
            catch (Exception ex)
            {
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR, LogSrcType.PC, true);
                IsBusy = false;
            }
            finally
            {
                // LogStr is cleared and IsBusy reset whether the filter ran, was skipped or threw.
                LogStr = "";

                IsBusy = false;
            }
        }

        /// <summary>
        /// Calls AlarmFilterSet on the row itself and returns that same instance. Whatever it
        /// changes is therefore seen through both FilterDtoList and the stored query result, which
        /// is also what the Excel export reads.
        /// </summary>
        public CommunicationHistoryTotalDtoViewModel ToAlarmValueSet(CommunicationHistoryTotalDtoViewModel self, CommunicationViewFilterDtoViewModel param)
        {
            self.AlarmFilterSet(param.RcvValue, param.GumchimValue, param.CommValue);
            return self;
        }
    }
}
