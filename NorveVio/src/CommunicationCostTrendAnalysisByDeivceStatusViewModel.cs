/*
 * Backs a dialog that compares monthly communication charges and remote-unit counts for the
 * current and previous year, grouped by device status, for one chosen base year. A single year
 * filter supplies that year. OnQuery and LoadAsync run QueryAsync and then HistoryQueryAsync, and
 * each query replaces the trend or change-history view model whole with a fresh result from
 * MainVM. Selecting a trend row rebuilds SeriseChartVM from that row's monthly data. The Excel
 * export writes both result sets, plus the filter year, to one workbook. LogStr and IsBusy are
 * shared by the two queries and are reset in each query's finally block.
 */
using LanvoRix;
using BelraRia;
using FensaTia;
using FensaTia.Localization;
using PellaRen;
using ObvoTo;
using DorleZo;
using CommunityToolkit.Mvvm.Input;
using System.Data;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Input;
using System.Windows.Media;

namespace NorveVio
{
    public class CommunicationCostTrendAnalysisByDeivceStatusViewModel : DialogViewModel
    {
        #region ==================== Variable

        /// <summary>
        /// Holds the single year filter built in the constructor. Both query entry points read its
        /// first item, and Dispose releases it and sets it to null.
        /// </summary>
        private QueryFilterViewModel _queryFilterVM;
        private CommunicationCostTrendAnalysisDtoViewModel _communicationCostTrendAnalysisDtoVM;
        private CommunicationCostChangeHistoryDtoViewModel _communicationCostChangeHistoryDtoVM;
        /// <summary>
        /// Replaced by a newly built chart on every row selection, so no series from the previously
        /// selected row carries over.
        /// </summary>
        private SeriesChartViewModel _seriseChartVM;
        /// <summary>
        /// Chart caption of the form "2024년 - &lt;status name&gt;", set together with SeriseChartVM
        /// when a trend row is selected.
        /// </summary>
        private string _displaySelectedRowTargetName;
        /// <summary>
        /// Backing fields for the lazily created commands below.
        /// </summary>
        private RelayCommand<object> _queryCommand;
        private RelayCommand<object> _excelExportCommand;
        private RelayCommand<object> _selectionChangedCommand;

        #endregion ==================== Variable

        #region ==================== 속성

        public ViewModelMain MainVM { get; init; }

        public UserItemInfo UserInfo { get; set; }

        public QueryFilterViewModel QueryFilterVM
        {
            get => _queryFilterVM;
            set => SetProperty(ref _queryFilterVM, value);
        }

        public CommunicationCostTrendAnalysisDtoViewModel CommunicationCostTrendAnalysisDtoVM
        {
            get => _communicationCostTrendAnalysisDtoVM;
            set => SetProperty(ref _communicationCostTrendAnalysisDtoVM, value);
        }

        public CommunicationCostChangeHistoryDtoViewModel CommunicationCostChangeHistoryDtoVM
        {
            get => _communicationCostChangeHistoryDtoVM;
            set => SetProperty(ref _communicationCostChangeHistoryDtoVM, value);
        }


        public SeriesChartViewModel SeriseChartVM
        {
            get => _seriseChartVM;
            set => SetProperty(ref _seriseChartVM, value);
        }

        public string DisplaySelectedRowTargetName
        {
            get => _displaySelectedRowTargetName;
            set => SetProperty(ref _displaySelectedRowTargetName, value);
        }

        #endregion ==================== 속성

        #region ==================== Command

        /// <summary>
        /// Each command is created on first access and then cached in its field, so QueryFilterVM
        /// and any view binding receive the same instance.
        /// </summary>
        public ICommand QueryCommand => _queryCommand ?? (_queryCommand = new RelayCommand<object>(OnQuery, CanQuery));
        public ICommand ExcelExportCommand => _excelExportCommand ?? (_excelExportCommand = new RelayCommand<object>(OnExcelExport, CanExcelExport));
        /// <summary>
        /// Has no can-execute check. OnSelectionChanged itself ignores any parameter that is not a
        /// trend row.
        /// </summary>
        public ICommand SelectionChangedCommand => _selectionChangedCommand ?? (_selectionChangedCommand = new RelayCommand<object>(OnSelectionChanged));

        #endregion ==================== Command

        #region ==================== 생성자, 초기화

        public CommunicationCostTrendAnalysisByDeivceStatusViewModel(ViewModelBase parentViewModel = null) : base(parentViewModel)
        {
            WhoAmI = "통신비트랜드분석 - 기기상태별 VM";
            MainVM = ViewModelMain.Instance;
            // Copies the reference once at construction. A later reassignment of
            // AppConfig.UserInfo is not reflected here.
            UserInfo = MainVM.AppConfig.UserInfo;


            // Only one filter item, a base-year picker, is added and made current.
            // QueryFilterItems.First() in OnQuery and LoadAsync finds this item as long as nothing
            // is inserted ahead of it.
            QueryFilterVM = new QueryFilterViewModel();
            QueryFilterByYearDtoViewModel yearQueryFilterItem = new(this);
            yearQueryFilterItem.DateTitle = Res.common_BaseYear;
            yearQueryFilterItem.QueryFilterGroupTitle = Res.common_QueryFilter;
            QueryFilterVM.QueryFilterItems.Add(yearQueryFilterItem);
            QueryFilterVM.HasMoreFilters = false;
            QueryFilterVM.CurrentQueryFilterItem = yearQueryFilterItem;
            // Handing this view model's commands to the filter lets the filter panel's query and
            // export actions run OnQuery and OnExcelExport here.
            QueryFilterVM.QueryCommand = QueryCommand;
            QueryFilterVM.ExcelExportCommand = ExcelExportCommand;

            // Empty instances give bindings and the export objects to use before the first query.
            // The queries later replace them whole on success rather than filling them in.
            CommunicationCostTrendAnalysisDtoVM = new CommunicationCostTrendAnalysisDtoViewModel(this);
            CommunicationCostChangeHistoryDtoVM = new CommunicationCostChangeHistoryDtoViewModel(this);
        }

        #endregion ==================== 생성자, 초기화

        #region ==================== OnCommand

        /// <summary>
        /// Returns true, so the guard at the top of OnExcelExport never returns early.
        /// </summary>
        private bool CanExcelExport(object obj)
        {
            return true;
        }
        /// <summary>
        /// Exceptions that reach this handler are written to the log by the catch below and are not
        /// shown to the user.
        /// </summary>
        private async void OnExcelExport(object obj)
        {
            try
            {
                if (CanExcelExport(obj) == false) return;
                // With no trend rows there is nothing to export, so a toast is shown and the save
                // dialog is not opened.
                if (CommunicationCostTrendAnalysisDtoVM?.AssetStatusData.Count() == 0)
                {
                    (ParentViewModel as IOverlay).ToastAsync("조회된 이력정보가 없습니다.");
                    return;
                }

                LogUtil.AddLog($"엑셀 내보내기: obj={obj}");

                // A null or empty path is treated as cancel, and nothing is written.
                string filepath = UtilExcel.OpenExcelSaveDialog("통신비트랜드분석_기기상태별");
                if (string.IsNullOrEmpty(filepath)) return;

                await RunActionInProgressAsync(async (progress) =>
                {
                    LogUtil.AddLog($"RunActionInProgressAsync:  (ThreadId: {Thread.CurrentThread.ManagedThreadId} / IsBackground: {Thread.CurrentThread.IsBackground})");

                    progress?.Report($"{Res.common_Excel}: {Res.common_Begin}");

                    // exportTables maps each sheet name to its table. exportItems is used first
                    // for trend rows and is then replaced by a new list for history rows.
                    Dictionary<string, DataTable> exportTables = new();
                    List<Dictionary<string, string>> exportItems = new();
                    Dictionary<string, string> exportFilters;
                    DataTable dt;
                    #region CommChargeTrendDataByAssetStatus
                    foreach (CommChargeTrendDataByAssetStatus item in CommunicationCostTrendAnalysisDtoVM.AssetStatusData)
                    {
                        // One dictionary is built per device-status row, and each month in
                        // MonthlyData adds four keys: this year's charge and unit count, and last
                        // year's.
                        Dictionary<string, string> dic = new Dictionary<string, string>();
                        dic.Add("기기상태별", item.AssetStatus.GetDisplayAttributeInfo(DisplayAttrType.NAME));

                        foreach (var data in item.MonthlyData)
                        {
                            // The header is passed as a DateTime format string, so MM becomes the
                            // two-digit month and the Korean text and brackets stay literal. March
                            // gives "03월 통신비(천원)", or "03월(예정) 통신비(천원)" for a forecast month. Two
                            // MonthlyData entries with the same month number would make Add throw
                            // on the duplicate key. The "n0" format adds group separators without
                            // decimals, e.g. 12345 gives "12,345" under the current culture.
                            dic.Add(data.TargetDateTime.ToString("MM월" + (data.IsForecast ? "(예정)" : string.Empty) + " 통신비(천원)"), data.CurrentYearCommCharge.ToString("n0"));
                            dic.Add(data.TargetDateTime.ToString("MM월(작년) 통신비(천원)"), data.LastYearCommCharge.ToString("n0"));

                            dic.Add(data.TargetDateTime.ToString("MM월" + (data.IsForecast ? "(예정)" : string.Empty) + " 단말기(ea)"), data.CurrentYearRmUnitCount.ToString("n0"));
                            dic.Add(data.TargetDateTime.ToString("MM월(작년) 단말기(ea)"), data.LastYearRmUnitCount.ToString("n0"));
                        }
                        // The averages and totals are added after every monthly key, so they
                        // follow the months in each dictionary.
                        dic.Add($"월평균단가(통신비)", item.AverageUnitPrice.ToString("n0"));
                        dic.Add($"월평균단가(단말기)", item.AverageUnitQuantity.ToString("n0"));

                        dic.Add($"누적총액(통신비)", item.TotalUnitPrice.ToString("n0"));
                        dic.Add($"누적총액(단말기)", item.TotalQuantity.ToString("n0"));

                        exportItems.Add(dic);
                    }

                    // The trend table is registered first under its sheet name, and the history
                    // table is added after it.
                    dt = UtilExcel.ConvertToDataTable(exportItems);
                    exportTables.Add("통신비트랜드", dt);

                    #endregion CommChargeTrendDataByAssetStatus

                    #region CommunicationCostChangeHistoryDtoVM
                    // A new list is needed because the trend rows are already converted. Appending
                    // to the old list would put trend rows into the history table.
                    exportItems = new List<Dictionary<string, string>>();

                    foreach (var item in CommunicationCostChangeHistoryDtoVM.DataList)
                    {
                        Dictionary<string, string> dic = new Dictionary<string, string>();

                        // Uses a 24-hour clock with seconds. Type and note come straight from the
                        // history item.
                        dic.Add("일시", item.ChangeDateTime.ToString("yyyy-MM-dd HH:mm:ss"));
                        dic.Add("타입", item.MngType.GetDisplayAttributeInfo(DisplayAttrType.NAME));
                        dic.Add("내용", item.Note);

                        exportItems.Add(dic);
                    }
                    dt = UtilExcel.ConvertToDataTable(exportItems);
                    exportTables.Add("변동현황", dt);
                    #endregion CommunicationCostChangeHistoryDtoVM

                    exportFilters = new();


                    // The only filter recorded is the base year, e.g. StartYear 2024 gives
                    // "2024년".
                    exportFilters.Add("기준년도", $"{QueryFilterVM.CurrentQueryFilterItem.StartYear}년");

                    // Runs inside the progress wrapper, so the workbook is written between the
                    // begin and end progress reports.
                    UtilExcel.PagingExcelExport(filepath, "통신비트랜드분석_기기상태별", exportFilters, exportTables);
                    progress?.Report($"{Res.common_Excel}: {Res.common_End}");
                });
            }
            catch (Exception ex)
            {
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}");
            }
        }

        private bool CanQuery(object obj)
        {
            return true;
        }
        /// <summary>
        /// Both queries use the same filter item. The history query starts only after the trend
        /// query's task completes. QueryAsync catches its own exceptions, so the history query
        /// still runs after a trend failure or alert.
        /// </summary>
        private async void OnQuery(object obj)
        {
            try
            {
                if (CanQuery(obj) == false)
                    return;

                LogUtil.AddLog($"조회: obj={obj}");

                await QueryAsync(QueryFilterVM.QueryFilterItems.First());
                await HistoryQueryAsync(QueryFilterVM.QueryFilterItems.First());
            }
            catch (Exception ex)
            {
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}");
            }
        }
        /// <summary>
        /// Only a trend row is handled. Null or any other item leaves the chart and caption
        /// unchanged.
        /// </summary>
        private void OnSelectionChanged(object obj)
        {
            try
            {
                if (obj is CommChargeTrendDataByAssetStatus rowItem)
                {
                    // The year is taken from the first month entry. With no monthly data, the
                    // null-conditional chain yields an empty year, e.g. "년 - <status name>".
                    DisplaySelectedRowTargetName = $"{rowItem?.MonthlyData?.FirstOrDefault()?.TargetDateTime.Year}년 - {rowItem.AssetStatus.GetDisplayAttributeInfo(DisplayAttrType.NAME)}";

                    // The chart is fully built, series included, before
                    // YaxisVisibleRangeInitialize runs on it.
                    SeriseChartVM = SeriesChartInit(rowItem);
                    SeriseChartVM.YaxisVisibleRangeInitialize();
                }
            }
            catch (Exception ex)
            {
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}");
            }
        }
        #endregion ==================== OnCommand

        #region ==================== Public or Override

        public override void InitiaizeVM([CallerMemberName] string caller = "")
        {
            base.InitiaizeVM(caller);
        }

        /// <summary>
        /// Loads the same data as the query button, right after the base load, so the dialog opens
        /// with results for the filter's current year.
        /// </summary>
        public override async Task LoadAsync(object loadParam = null, [CallerMemberName] string caller = "")
        {
            await base.LoadAsync(loadParam, caller);

            await QueryAsync(QueryFilterVM.QueryFilterItems.First());
            await HistoryQueryAsync(QueryFilterVM.QueryFilterItems.First());
        }

        public override async Task ReLoadAsync(object loadParam = null, [CallerMemberName] string caller = "")
        {
            await base.ReLoadAsync(LoadParam, caller);
        }

        public override void InitMessaging([CallerMemberName] string caller = "")
        {
            base.InitMessaging(caller);

            // Assigned after the base setup, so this view model uses the shared MessagingManager
            // instance.
            MessagingService = MessagingManager.Instance;
        }

        public override void Destroyed()
        {
            // This view model's own resources are disposed before the base teardown runs.
            Dispose();

            base.Destroyed();
        }

        protected override void Dispose(bool disposing)
        {
            // disposedValue turns a second call into a no-op. After disposal QueryFilterVM is
            // null, so OnQuery, LoadAsync and the export must not run again.
            if (disposedValue)
                return;
            if (disposing)
            {
                QueryFilterVM?.Dispose();
                QueryFilterVM = null;
            }
            base.Dispose(disposing);
        }
        #endregion ==================== Public or Override

        #region ==================== Public Method
        /// <summary>
        /// Accepts any object. Only a QueryFilterByYearDtoViewModel triggers a query, and any other
        /// value produces alert text instead.
        /// </summary>
        public async Task QueryAsync(object loadParam)
        {
            try
            {
                if (loadParam is not QueryFilterByYearDtoViewModel queryParam)
                {
                    var strError = $"loadParam type mismatch: {loadParam}";
                    // Text already in LogStr is kept, and the new message follows a dashed
                    // separator.
                    if (string.IsNullOrWhiteSpace(LogStr))
                    {
                        LogStr = strError ?? "";
                    }
                    else
                    {
                        LogStr += $"\r\n---------------\r\n{strError}";
                    }
                }
                else
                {
                    string errorLog = null;
                    // Runs under the parent overlay's progress display. The lambda captures
                    // errorLog, so the failure text can be shown after the wrapper returns.
                    await (ParentViewModel as IOverlay).RunActionInProgressAsync(async (progress) =>
                    {
                        LogUtil.AddLog($" (ThreadId: {Thread.CurrentThread.ManagedThreadId} / IsBackground: {Thread.CurrentThread.IsBackground})");
                        progress?.Report("통신비 트랜드 조회");

                        // Only the year comes from the filter; month and day are today's. If today
                        // is 29 February and StartYear is not a leap year, 28 February is used.
                        DateTime targetDt = new DateTime(queryParam.StartYear, DateTime.Today.Month, Math.Min(DateTime.Today.Day, DateTime.DaysInMonth(queryParam.StartYear, DateTime.Today.Month)));

                        // If the query is not successful, the existing trend data stays in place.
                        DataQueryResult<CommunicationCostTrendAnalysisDtoViewModel> result = await MainVM.DataQueryCommunicationCostTrendAnalysis(targetDt);
                        RunResult ret = result.QueryResult;
                        if (ret.IsSuccess == true)
                        {
                            CommunicationCostTrendAnalysisDtoVM = result.ResultData;
                            // The first row is selected after each non-empty load. An empty result
                            // leaves the selection as the new object holds it.
                            if (CommunicationCostTrendAnalysisDtoVM.AssetStatusData.IsNullOrEmpty() == false)
                            {
                                CommunicationCostTrendAnalysisDtoVM.SelectedAssetStatusData = CommunicationCostTrendAnalysisDtoVM.AssetStatusData.First();
                            }
                        }
                        else
                        {
                            errorLog = result.ErrorLog;
                            if (string.IsNullOrWhiteSpace(errorLog))
                            {
                                // With blank ErrorLog text, the message starts with a line break
                                // followed by the result code, the error code display and the
                                // reason.
                                errorLog = $"{errorLog}\r\n- {ret.ResultCode}({Res.common_ErrorCode}: {ret.ResultErrorCodeDisplay})\r\n- {ret.Reason}";
                            }
                            else
                            {
                                // The existing log text is appended to itself, so it appears twice
                                // around the separator.
                                errorLog += $"\r\n---------------\r\n{errorLog}\r\n- {ret.ResultCode}({Res.common_ErrorCode}: {ret.ResultErrorCodeDisplay})\r\n- {ret.Reason}";
                            }
                        }
                    }, Res.common_OnQuery);
                    // Only a non-blank error replaces LogStr.
                    if (!string.IsNullOrWhiteSpace(errorLog))
                    {
                        LogStr = errorLog;
                    }
                }

                // LogStr holds the type-mismatch text or a failed query's errorLog.
                if (string.IsNullOrWhiteSpace(LogStr) == false)
                {
                    // IsBusy is cleared before the alert is shown, and again in finally.
                    IsBusy = false;
                    LogUtil.AddLog(LogStr);
                    DialogManager.Alert(Overlay, LogStr);
                }
            }
            catch (Exception ex)
            {
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}");
                IsBusy = false;
            }
            finally
            {
                // Runs on every path, so the next call starts with empty LogStr and IsBusy false.
                LogStr = "";
                IsBusy = false;
            }
        }

        /// <summary>
        /// Follows the same steps as QueryAsync but uses this view model's own progress wrapper and
        /// alerts directly from errorLog instead of through LogStr.
        /// </summary>
        public async Task HistoryQueryAsync(object loadParam)
        {
            try
            {
                if (loadParam is not QueryFilterByYearDtoViewModel queryParam)
                {
                    var strError = $"loadParam type mismatch: {loadParam}";
                    if (string.IsNullOrWhiteSpace(LogStr))
                    {
                        LogStr = strError ?? "";
                    }
                    else
                    {
                        LogStr += $"\r\n---------------\r\n{strError}";
                    }
                }
                else
                {
                    string errorLog = null;
                    await RunActionInProgressAsync(async (progress) =>
                    {
                        LogUtil.AddLog($" (ThreadId: {Thread.CurrentThread.ManagedThreadId} / IsBackground: {Thread.CurrentThread.IsBackground})");
                        progress?.Report("원격단말기 자산현황 조회");

                        // Built the same way as the trend query's date, so both queries share the
                        // 29 February case.
                        DateTime targetDt = new DateTime(queryParam.StartYear, DateTime.Today.Month, Math.Min(DateTime.Today.Day, DateTime.DaysInMonth(queryParam.StartYear, DateTime.Today.Month)));

                        DataQueryResult<CommunicationCostChangeHistoryDtoViewModel> result = await MainVM.DataQueryCommunicationCostChangeHistory(targetDt);

                        RunResult ret = result.QueryResult;
                        if (ret.IsSuccess == true)
                        {
                            // Replaces the whole change-history view model. On failure the
                            // previous one is kept.
                            CommunicationCostChangeHistoryDtoVM = result.ResultData;
                        }
                        else
                        {
                            errorLog = result.ErrorLog;
                            if (string.IsNullOrWhiteSpace(errorLog))
                            {
                                errorLog = $"{errorLog}\r\n- {ret.ResultCode}({Res.common_ErrorCode}: {ret.ResultErrorCodeDisplay})\r\n- {ret.Reason}";
                            }
                            else
                            {
                                errorLog += $"\r\n---------------\r\n{errorLog}\r\n- {ret.ResultCode}({Res.common_ErrorCode}: {ret.ResultErrorCodeDisplay})\r\n- {ret.Reason}";
                            }
                        }
                    }, Res.common_OnQuery);
                    // The alert shows only this query's error text.
                    if (!string.IsNullOrWhiteSpace(errorLog))
                    {
                        IsBusy = false;
                        LogUtil.AddLog(errorLog);
                        DialogManager.Alert(Overlay, errorLog);
                    }
                }
            }
            catch (Exception ex)
            {
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}");
                IsBusy = false;
            }
            finally
            {
                LogStr = "";
                IsBusy = false;
            }
        }

        /// <summary>
        /// Builds a dual-axis chart for one device-status row: charges as lines on the left "cost"
        /// axis and unit counts as bars on the right "count" axis, each for this year and last
        /// year, with a hand-built legend.
        /// </summary>
        public SeriesChartViewModel SeriesChartInit(CommChargeTrendDataByAssetStatus rowItem)
        {
            SeriesChartViewModel seriesChartVM = new(this, SeriseChartDataType.COMM_CHARGE_TREND, SeriseChartToolTipType.COMM_CHARGE_TREND);

            seriesChartVM.ChartTitle = "";
            seriesChartVM.ShowLegend = false;
            seriesChartVM.ShowCustomLegend = true;

            seriesChartVM.ClearAxesX();
            seriesChartVM.ClearAxesY();

            // X-axis labels use "MM월", so March shows as "03월".
            seriesChartVM.AddXAxis(ChartAxisDataType.DateTime,
                                   ChartAxisType.X,
                                   ChartAxisAlignment.Bottom,
                                   Visibility.Visible,
                                   "",
                                   "MM월",
                                   "HH시mm분");
            // The two Y axes are registered under the ids "cost" and "count". The last argument of
            // each InsertXyDataSeries call uses the same names, which is how charges and counts
            // get separate scales.
            seriesChartVM.AddYAxis(ChartAxisDataType.NumericInt,
                                   ChartAxisType.Y,
                                   ChartAxisAlignment.Left,
                                   "cost",
                                   "",
                                   "#,##0 천원",
                                   "HH시mm분ss초",
                                   Visibility.Visible,
                                   0);
            seriesChartVM.AddYAxis(ChartAxisDataType.NumericInt,
                                   ChartAxisType.Y,
                                   ChartAxisAlignment.Right,
                                   "count",
                                   "",
                                   "#,##0 ea",
                                   "HH시mm분ss초",
                                   Visibility.Visible,
                                   0);
            try
            {
                List<MonthlyCommChargeTrend> dt = rowItem.MonthlyData;

                // These are deferred LINQ projections over the same MonthlyData list, so every
                // series has the same X values and length when the chart enumerates them.
                IEnumerable<DateTime> x = dt.Select(i => i.TargetDateTime);
                IEnumerable<int> y1 = dt.Select(i => i.CurrentYearRmUnitCount);
                IEnumerable<int> y2 = dt.Select(i => i.CurrentYearCommCharge);
                IEnumerable<int> y3 = dt.Select(i => i.LastYearRmUnitCount);
                IEnumerable<int> y4 = dt.Select(i => i.LastYearCommCharge);


                // FindResource throws if a key is missing, and the cast throws if the resource is
                // not a SolidColorBrush. Either case lands in the catch before any series is
                // inserted.
                SolidColorBrush linecolor1 = (SolidColorBrush)App.Current.FindResource("CommChargeTrendCurrentCost");
                SolidColorBrush linecolor2 = (SolidColorBrush)App.Current.FindResource("CommChargeTrendCurrentCount");
                SolidColorBrush linecolor3 = (SolidColorBrush)App.Current.FindResource("CommChargeTrendLastCost");
                SolidColorBrush linecolor4 = (SolidColorBrush)App.Current.FindResource("CommChargeTrendLastCount");

                // One metadata item per month gives the unit shown in each point's tooltip: "EA"
                // for counts and "천원" for charges.
                var pointMetadata1 = dt.Select(c => new ToolTipMetadata("EA"));
                var pointMetadata2 = dt.Select(c => new ToolTipMetadata("천원"));

                // y2 and y4 are this year's and last year's charges and go on "cost". y1 and y3
                // are the matching unit counts and go on "count".
                seriesChartVM.InsertXyDataSeries(SeriesChartDataType.DateTimeInt,
                                                     x,
                                                     y2,
                                                     pointMetadata2,
                                                     ChartGraphType.Line,
                                                     linecolor1,
                                                     linecolor1.Color,
                                                     $"금년 통신비",
                                                     "current",
                                                     "cost");


                seriesChartVM.InsertXyDataSeries(SeriesChartDataType.DateTimeInt,
                                                     x,
                                                     y4,
                                                     pointMetadata2,
                                                     ChartGraphType.Line,
                                                     linecolor3,
                                                     linecolor3.Color,
                                                     $"작년 통신비",
                                                     "last",
                                                     "cost");

                seriesChartVM.InsertXyDataSeries(SeriesChartDataType.DateTimeInt,
                                                     x,
                                                     y1,
                                                     pointMetadata1,
                                                     ChartGraphType.Bar,
                                                     linecolor2,
                                                     linecolor2.Color,
                                                     $"금년 단말기 수량",
                                                     "",
                                                     "count");
                seriesChartVM.InsertXyDataSeries(SeriesChartDataType.DateTimeInt,
                                                     x,
                                                     y3,
                                                     pointMetadata1,
                                                     ChartGraphType.Bar,
                                                     linecolor4,
                                                     linecolor4.Color,
                                                     $"작년 단말기 수량",
                                                     "",
                                                     "count");


                // ShowLegend is false, so these entries form the visible legend: the two lines
                // first, then the two bars, each using its series' brush.
                seriesChartVM.CustomLegends.Add(new CommonLegendInfo(ChartGraphType.Line, $"금년 통신비", linecolor1));
                seriesChartVM.CustomLegends.Add(new CommonLegendInfo(ChartGraphType.Line, $"작년 통신비", linecolor3));

                seriesChartVM.CustomLegends.Add(new CommonLegendInfo(ChartGraphType.Bar, $"금년 단말기 수량", linecolor2));
                seriesChartVM.CustomLegends.Add(new CommonLegendInfo(ChartGraphType.Bar, $"작년 단말기 수량", linecolor4, true));

                return seriesChartVM;
            }
            catch (Exception ex)
            {
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}");
            }
            // Reached only after an exception. The partly built chart is still returned, so
            // callers get an object rather than null.
            return seriesChartVM;
        }
        #endregion ==================== Public Method
    }
}
