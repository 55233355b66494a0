/*
 * Backs a dialog that shows communication-cost trends per unit-cost item for one chosen year, with
 * a change-history list and a chart. The constructor builds a filter panel holding a single year
 * filter and wires the Query and ExcelExport commands into it. LoadAsync and OnQuery both run
 * QueryAsync and then HistoryQueryAsync with that filter; each query derives a compare date in the
 * chosen year and, on success, replaces the whole trend or history view model. Selecting a trend
 * row rebuilds the chart view model with four series on two Y axes. Excel export flattens the
 * current trend rows and history rows into two DataTables and writes them as sheets of one
 * workbook.
 */
using LanvoRix;
using BelraRia;
using FensaTia;
using FensaTia.Localization;
using EldaVio;
using PellaRen;
using ObvoTo;
using JalbeNex;
using AlraVio;
using DorleZo;
using CommunityToolkit.Mvvm.Input;
using DevExpress.Xpf.Map;
using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Input;
using System.Windows.Media;

using Res = FensaTia.Localization.Res;
namespace NorveVio
{
    /// <summary>
    /// 통신비트랜드분석 단가 품목별 VM
    /// </summary>
    public class CommunicationCostTrendAnalysisByUnitCostItemViewModel : DialogViewModel
    {
        /// <summary> 쿼리 필터 vm </summary>
        private QueryFilterViewModel _queryFilterVM;
        /// <summary> 통신비 트랜드 조회 vm </summary>
        private CommunicationCostTrendAnalysisDtoViewModel _communicationCostTrendAnalysisDtoVM;
        /// <summary> 통신비 변경이력 조회 vm </summary>
        private CommunicationCostChangeHistoryDtoViewModel _communicationCostChangeHistoryDtoVM;
        /// <summary> 차트 vm </summary>
        private SeriesChartViewModel _seriseChartVM;
        /// <summary> 차트 제목 문자열 </summary>
        private string _displaySelectedRowTargetName;
        /// <summary> 쿼리 커맨드 </summary>
        private RelayCommand<object> _queryCommand;
        /// <summary> ExcelExport 커맨드 </summary>
        private RelayCommand<object> _excelExportCommand;
        /// <summary> SelectionChanged 커맨드 </summary>
        private RelayCommand<object> _selectionChangedCommand;

        /// <summary>
        /// 통신비 트랜드분석 단가 품목별 VM 생성자
        /// </summary>
        public CommunicationCostTrendAnalysisByUnitCostItemViewModel(ViewModelBase parentViewModel = null) : base(parentViewModel)
        {
            base.WhoAmI = $"통신비트랜드분석 - 단가품목별 VM";

            // MainVM is the shared singleton; it supplies both the app config read on the next
            // line and the two data queries used by QueryAsync and HistoryQueryAsync.
            this.MainVM = ViewModelMain.Instance;
            this.UserInfo = this.MainVM.AppConfig.UserInfo;

            // The filter panel holds exactly one year filter with HasMoreFilters off; OnQuery and
            // LoadAsync read QueryFilterItems.First(), so this item must stay first in the list.
            this.QueryFilterVM = new QueryFilterViewModel();
            var queryFilter = new QueryFilterByYearDtoViewModel(this);
            {
                queryFilter.DateTitle = Res.common_BaseYear;
                queryFilter.QueryFilterGroupTitle = Res.common_QueryFilter;
            }
            this.QueryFilterVM.QueryFilterItems.Add(queryFilter);
            this.QueryFilterVM.HasMoreFilters = false;
            // CurrentQueryFilterItem is the same object, and the Excel export reads its StartYear
            // for the workbook header.
            this.QueryFilterVM.CurrentQueryFilterItem = queryFilter;
            // Reading the command properties here creates and caches them, so the filter panel's
            // buttons route to OnQuery and OnExcelExport.
            this.QueryFilterVM.QueryCommand = this.QueryCommand;
            this.QueryFilterVM.ExcelExportCommand = this.ExcelExportCommand;

            // Placeholder view models give bindings and export a non-null target before the first
            // query; successful queries replace these instances rather than filling them.
            this.CommunicationCostTrendAnalysisDtoVM = new CommunicationCostTrendAnalysisDtoViewModel(this);
            this.CommunicationCostChangeHistoryDtoVM = new CommunicationCostChangeHistoryDtoViewModel(this);

        }

        /// <summary> 메인 VM </summary>
        public ViewModelMain MainVM { get; init; }

        /// <summary> 사용자 정보 </summary>
        public UserItemInfo UserInfo { get; set; }

        /// <summary> 쿼리 필터 VM </summary>
        public QueryFilterViewModel QueryFilterVM
        {
            get => _queryFilterVM;
            set => base.SetProperty(ref _queryFilterVM, value);
        }

        /// <summary> 통신비 트랜트 조회 DTO VM </summary>
        public CommunicationCostTrendAnalysisDtoViewModel CommunicationCostTrendAnalysisDtoVM
        {
            get => _communicationCostTrendAnalysisDtoVM;
            // Queries swap in a new instance here, so this setter's SetProperty call is the path
            // by which the grid sees new data.
            set => base.SetProperty(ref _communicationCostTrendAnalysisDtoVM, value);
        }

        /// <summary> 통신비 변경이력 조회 VM </summary>
        public CommunicationCostChangeHistoryDtoViewModel CommunicationCostChangeHistoryDtoVM
        {
            get => _communicationCostChangeHistoryDtoVM;
            set => base.SetProperty(ref _communicationCostChangeHistoryDtoVM, value);
        }

        /// <summary> 차트 VM </summary>
        public SeriesChartViewModel SeriseChartVM
        {
            // The chart view model is rebuilt on every row selection rather than updated in place.
            get => _seriseChartVM;
            set => base.SetProperty(ref _seriseChartVM, value);
        }

        /// <summary> 차트 제목 문자열 </summary>
        public string DisplaySelectedRowTargetName
        {
            // Set on selection to the first month's year, the year suffix, a dash and the item
            // name.
            get => _displaySelectedRowTargetName;
            set => base.SetProperty(ref _displaySelectedRowTargetName, value);
        }

        #region Command

        /// <summary> 쿼리 </summary>
        public ICommand QueryCommand
        {
            // Commands are created on first read and cached; later reads return the same instance.
            get => _queryCommand ?? (_queryCommand = new RelayCommand<object>(OnQuery, CanQuery));
        }

        /// <summary> ExcelExport 커맨드 초기화 </summary>
        public ICommand ExcelExportCommand
        {
            get => _excelExportCommand ?? (_excelExportCommand = new RelayCommand<object>(OnExcelExport, CanExcelExport));
        }

        /// <summary> SelectionChanged 커맨드 초기화 </summary>
        public ICommand SelectionChangedCommand
        {
            // Created without a CanExecute predicate, so it can always run.
            get => _selectionChangedCommand ?? (_selectionChangedCommand = new RelayCommand<object>(OnSelectionChanged));
        }

        /// <summary>
        /// 엑셀 내보내기 가능 여부 반환
        /// </summary>
        private bool CanExcelExport(object obj)
        {
            // Always true, so the guard in OnExcelExport never returns early; the empty-data check
            // is done inside the method.
            return true;
        }

        /// <summary>
        /// 엑셀 내보내기 수행
        /// </summary>
        private async void OnExcelExport(object obj)
        {
            try
            {
                if (!this.CanExcelExport(obj: obj))
                    return;

                #region [.데이타 검증.]
                // Export is refused with a toast when the trend view model has zero rows; the
                // history list is not checked, so an empty history sheet can still be written.
                var invalidItem = this.CommunicationCostTrendAnalysisDtoVM?.CommChargeData.Count() == 0;
                if (invalidItem)
                {
                    (this.ParentViewModel as IOverlay).ToastAsync($"조회된 이력정보가 없습니다.", NotiLevel.IMPORTANT);
                    return;
                }
                #endregion

                LogUtil.AddLog(log: $"엑셀 내보내기: obj={obj}");
				// A null or empty path means the save dialog was cancelled, and nothing is built
				// or written.
				var filepath = ObvoTo.UtilExcel.OpenExcelSaveDialog(fileName: "통신비트랜드분석_단가품목별");
				if (string.IsNullOrEmpty(filepath))
                    return;

				// Runs in this view model's own progress overlay, whereas QueryAsync runs in the
				// parent's overlay.
				await this.RunActionInProgressAsync(asyncAction: async (IProgress<string> progress) =>
				{
					LogUtil.AddLog(log: $"RunActionInProgressAsync:  (ThreadId: {Thread.CurrentThread.ManagedThreadId} / IsBackground: {Thread.CurrentThread.IsBackground})", logType: LogType.DEBUG);
					#region [.비즈니스.]
					progress?.Report($"{Res.common_Excel}: {Res.common_Begin}");

					// Keys become sheet names; each value is the table written to that sheet.
					Dictionary<string, DataTable> excelSheet = new Dictionary<string, DataTable>();

					// Each trend item becomes one dictionary from column header to display text,
					// and the list is converted to one DataTable.
					var rowCommChargeTrendDatas = new List<Dictionary<string, string>>();
					foreach (var item in this.CommunicationCostTrendAnalysisDtoVM.CommChargeData)
					{
						var lisData = new Dictionary<string, string>();
						lisData.Add("품목명", item.CommChargeName ?? "");


						// Each month adds four columns keyed by its formatted month, so twelve
						// months give a row of 1 + 48 + 4 = 53 columns; because Add throws on a
						// duplicate key, two entries with the same month and forecast flag would
						// raise ArgumentException, which the outer catch only logs.
						foreach (var monthlyData in item.MonthlyData)
						{
							var isForecast = monthlyData.IsForecast;
							// A forecast month gets a marked header, e.g. a March entry with
							// IsForecast true yields "03월(예정) 통신비(천원)"; last-year columns never
							// carry the marker.
							var forecastInfo = isForecast == true ? "(예정)" : string.Empty;

							// The Korean text in the format string is copied literally by
							// DateTime.ToString, and "n0" renders numbers with group separators
							// and no decimals, e.g. 1234567 becomes "1,234,567" in the current
							// culture.
							lisData.Add(monthlyData.TargetDateTime.ToString($"MM월{forecastInfo} 통신비(천원)") ?? "", monthlyData.CurrentYearCommCharge.ToString("n0") ?? "");
							lisData.Add(monthlyData.TargetDateTime.ToString($"MM월(작년) 통신비(천원)") ?? "", monthlyData.LastYearCommCharge.ToString("n0") ?? "");

							lisData.Add(monthlyData.TargetDateTime.ToString($"MM월{forecastInfo} 단말기(ea)") ?? "", monthlyData.CurrentYearRmUnitCount.ToString("n0") ?? "");
							lisData.Add(monthlyData.TargetDateTime.ToString($"MM월(작년) 단말기(ea)") ?? "", monthlyData.LastYearRmUnitCount.ToString("n0") ?? "");
						}

						// The four summary columns come after all monthly columns, so they are the
						// last columns of each row.
						lisData.Add($"월평균단가(통신비)", item.AverageUnitPrice.ToString("n0") ?? "");
						lisData.Add($"월평균단가(단말기)", item.AverageUnitQuantity.ToString("n0") ?? "");

						lisData.Add($"누적총액(통신비)", item.TotalUnitPrice.ToString("n0") ?? "");
						lisData.Add($"누적총액(단말기)", item.TotalQuantity.ToString("n0") ?? "");

						rowCommChargeTrendDatas.Add(lisData);
					}

					// Becomes the first sheet; the change-history table is added next under its
					// own name.
					DataTable perCommChargeTrendDatasTable = rowCommChargeTrendDatas.ConvertToDataTable();
					excelSheet.Add("통신비트랜드", perCommChargeTrendDatasTable);                

					#region [.통신비 변동현황 sheet.]
					// Each change-history entry becomes one row with timestamp, type and note
					// columns.
					var rowIspLastChanges = new List<Dictionary<string, string>>();
					foreach (var item in this.CommunicationCostChangeHistoryDtoVM.DataList)
					{
						var lisData = new Dictionary<string, string>();
						lisData.Add("일시", item.ChangeDateTime.ToString("yyyy-MM-dd HH:mm:ss") ?? "");
						// The type column shows MngType's NAME display attribute rather than the
						// raw enum value.
						lisData.Add("타입", item.MngType.GetDisplayAttributeInfo(DisplayAttrType.NAME) ?? "");
						lisData.Add("내용", item.Note ?? "");
						rowIspLastChanges.Add(lisData);
					}

					var ispLastChangesTable = rowIspLastChanges.ConvertToDataTable();
					excelSheet.Add("변동현황", ispLastChangesTable);
					#endregion

					// Header info for the workbook holds only the base year, taken from the
					// current filter's StartYear with a year suffix.
					Dictionary<string, string> userInfos = new Dictionary<string, string>();
					userInfos.Add("기준년도", $"{this.QueryFilterVM.CurrentQueryFilterItem.StartYear}년");

					// Writes both sheets and the header info to the chosen path in one call.
					UtilExcel.PagingExcelExport(filepath, "통신비트랜드분석_단가품목별", userInfos, excelSheet, true, false); 

					progress?.Report($"{Res.common_Excel}: {Res.common_End}");
					#endregion
				}, message: "");
			}
            catch (Exception ex)
            {
                // OnExcelExport is async void, so no caller can observe its exceptions; they are
                // only logged, and the user sees no message.
                LogUtil.AddLog(log: $"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", logType: LogType.ERROR);
            }
        }

        /// <summary>
        /// 조회 가능 여부 반환
        /// </summary>
        private bool CanQuery(object obj)
        {
            // Always true, so OnQuery's guard never stops a query.
            return true;
        }

        /// <summary>
        /// 조회 수행
        /// </summary>
        private async void OnQuery(object obj)
        {
            try
            {
                if (!this.CanQuery(obj: obj))
                    return;

                LogUtil.AddLog(log: $"조회: obj={obj}");

                // The two queries run in sequence with the same filter item; each catches its own
                // exceptions, so a failed trend query still lets the history query run.
                await this.QueryAsync(loadParam: this.QueryFilterVM.QueryFilterItems.First());
                await this.HistoryQueryAsync(loadParam: this.QueryFilterVM.QueryFilterItems.First());

            }
            catch (Exception ex)
            {
                LogUtil.AddLog(log: $"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", logType: LogType.ERROR);
            }
        }

        /// <summary>
        /// 선택된 행 변경 처리
        /// </summary>
        private void OnSelectionChanged(object obj)
        {
            try
            {
                // Only trend rows of this type update the chart; any other parameter is ignored.
                if (obj is CommChargeTrendDataByCommCharge selectedLogItem)
                {
                    // MonthlyData.First() throws on an empty month list; the catch below logs it,
                    // and the previous title and chart stay in place.
                    this.DisplaySelectedRowTargetName = $"{selectedLogItem.MonthlyData.First()?.TargetDateTime.Year}년 - {selectedLogItem.CommChargeName}";

                    this.SeriseChartVM = SeriesChartInit(rowItem: selectedLogItem);
                    // Range initialization runs after SeriesChartInit has inserted all four
                    // series.
                    this.SeriseChartVM.YaxisVisibleRangeInitialize();
                }
            }
            catch (Exception ex)
            {
                LogUtil.AddLog(log: $"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", logType: LogType.ERROR);
            }
        }
        #endregion

        #region Overrided Methods
        public override void InitiaizeVM([CallerMemberName] string caller = "")
        {
            // Only forwards to the base.
            base.InitiaizeVM(caller);
        }
        public override async Task LoadAsync(object loadParam = null, [CallerMemberName] string caller = "")
        {
            // Base loading runs first, then the same trend and history queries that OnQuery runs.
            await base.LoadAsync(loadParam, caller);
            await this.QueryAsync(loadParam: this.QueryFilterVM.QueryFilterItems.First());
            await this.HistoryQueryAsync(loadParam: this.QueryFilterVM.QueryFilterItems.First());
        }

        public override async Task ReLoadAsync(object loadParam = null, [CallerMemberName] string caller = "")
        {
            // The loadParam argument is not used; the base reload receives the stored LoadParam
            // instead.
            await base.ReLoadAsync(this.LoadParam, caller);
        }
        public override void InitMessaging([CallerMemberName] string caller = "")
        {
            base.InitMessaging(caller);
            // Sets the shared MessagingManager instance after the base setup has run.
            base.MessagingService = MessagingManager.Instance;
        }
        public override void Destroyed()
        {
            // Disposes this view model before the base teardown runs.
            base.Dispose();
            base.Destroyed();
        }
        protected override void Dispose(bool disposing)
        {
            // The disposedValue guard keeps a second call from disposing the filter again; only
            // the filter view model is released here before the base finishes disposal.
            if (!this.disposedValue)
            {
                if (disposing)
                {
                    this.QueryFilterVM?.Dispose();
                    this.QueryFilterVM = null;
                }
            }
            base.Dispose(disposing);
        }

        #endregion

        #region [.Query.]
        public async Task QueryAsync(object loadParam)
        {
            try
            {
                // Only a year filter is accepted; any other parameter produces a type-mismatch
                // message in LogStr, which the alert block below shows.
                if (loadParam is QueryFilterByYearDtoViewModel queryParam)
                {
                    // Captured by the lambda and read after the awaited overlay call returns.
                    string errorLog = null;

                    // Uses the parent view model's overlay, so the parent must implement IOverlay.
                    await (this.ParentViewModel as IOverlay).RunActionInProgressAsync(asyncAction: async (IProgress<string> progress) =>
					{
						LogUtil.AddLog(log: $" (ThreadId: {Thread.CurrentThread.ManagedThreadId} / IsBackground: {Thread.CurrentThread.IsBackground})", logType: LogType.DEBUG);

						progress?.Report($"통신비 트랜드 조회");

                        // Year comes from the filter, month and day from today, with the day
                        // clamped to the month length: if today is day 29 of February and
                        // StartYear is not a leap year, DaysInMonth gives 28 and the day becomes
                        // 28.
                        var compareDate = new DateTime(queryParam.StartYear, DateTime.Today.Month, Math.Min(DateTime.Today.Day, DateTime.DaysInMonth(queryParam.StartYear, DateTime.Today.Month)));
                        
                        var response = await this.MainVM.DataQueryCommunicationCostTrendAnalysis(compareDate);

                        var queryResult = response.QueryResult;
                        if (queryResult.IsSuccess)
                        {
                            // On success the whole trend view model is replaced with the returned
                            // one.
                            this.CommunicationCostTrendAnalysisDtoVM = response.ResultData;

                            // When rows exist, the first row is preselected; with no rows the
                            // selection is left unset.
                            if (!this.CommunicationCostTrendAnalysisDtoVM.CommChargeData.IsNullOrEmpty())
                                this.CommunicationCostTrendAnalysisDtoVM.SelectedIspCommChargeData = this.CommunicationCostTrendAnalysisDtoVM.CommChargeData.First();

                            
                        }
                        else
                        {
                            // The error text combines the response's own error log with the result
                            // code, the displayed error code and the reason.
                            errorLog = response.ErrorLog;
                            errorLog = string.IsNullOrWhiteSpace(errorLog)
                                       ? $"{errorLog}\r\n- {queryResult.ResultCode}({Res.common_ErrorCode}: {queryResult.ResultErrorCodeDisplay})\r\n- {queryResult.Reason}"
                                       : $"{errorLog}\r\n---------------\r\n{errorLog}\r\n- {queryResult.ResultCode}({Res.common_ErrorCode}: {queryResult.ResultErrorCodeDisplay})\r\n- {queryResult.Reason}";

                           
                        }
                    }, message: Res.common_OnQuery);
                    if (!string.IsNullOrWhiteSpace(errorLog))
                    {
                        // Moving errorLog into LogStr lets the shared alert block below show it
                        // together with any mismatch message.
                        this.LogStr = errorLog;
                    }
                }
                else
                {
                    var message = $"loadParam type mismatch: {loadParam}";
                    this.LogStr = string.IsNullOrWhiteSpace(this.LogStr) ? $"{message}" : $"{this.LogStr}\r\n---------------\r\n{message}";
                }

                // Only messages gathered in LogStr raise an alert, a failed query's errorLog included.
                if (!string.IsNullOrWhiteSpace(this.LogStr))
                {
                    // Busy is cleared before the modal alert, so the progress state does not stay
                    // on behind the dialog.
                    this.IsBusy = false;

                    LogUtil.AddLog(log: this.LogStr, logType: LogType.ERROR);
                    DialogManager.Alert(self: base.Overlay, message: this.LogStr);
                }
            }
            catch (Exception ex)
            {
                LogUtil.AddLog(log: $"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", logType: LogType.ERROR);
                this.IsBusy = false;
            }
            finally
            {
                // LogStr is emptied on every exit so messages do not carry into the next call, and
                // IsBusy is reset even after an exception.
                this.LogStr = "";
                this.IsBusy = false;
            }
        }

        public async Task HistoryQueryAsync(object loadParam)
        {
            try
            {
                if (loadParam is QueryFilterByYearDtoViewModel queryParam)
                {
                    string errorLog = null;

                    // Follows QueryAsync but runs in this view model's own overlay and shows
                    // errors straight from errorLog rather than through LogStr.
                    await this.RunActionInProgressAsync(asyncAction: async (IProgress<string> progress) =>
                    {
                        LogUtil.AddLog(log: $" (ThreadId: {Thread.CurrentThread.ManagedThreadId} / IsBackground: {Thread.CurrentThread.IsBackground})", logType: LogType.DEBUG);

                        progress?.Report($"원격단말기 자산현황 조회");


                        // Same clamped compare date as QueryAsync, so the trend and history
                        // queries ask about the same day unless the date changes between the two
                        // calls.
                        var compareDate = new DateTime(queryParam.StartYear, DateTime.Today.Month, Math.Min(DateTime.Today.Day, DateTime.DaysInMonth(queryParam.StartYear, DateTime.Today.Month)));

                        var response = await this.MainVM.DataQueryCommunicationCostChangeHistory(compareDate);

                        var queryResult = response.QueryResult;
                        if (queryResult.IsSuccess)
                        {
                            // Replaces the whole history view model, which the second Excel sheet
                            // reads.
                            this.CommunicationCostChangeHistoryDtoVM = response.ResultData;
                        }
                        else
                        {
                            errorLog = response.ErrorLog;
                            errorLog = string.IsNullOrWhiteSpace(errorLog)
                                       ? $"{errorLog}\r\n- {queryResult.ResultCode}({Res.common_ErrorCode}: {queryResult.ResultErrorCodeDisplay})\r\n- {queryResult.Reason}"
                                       : $"{errorLog}\r\n---------------\r\n{errorLog}\r\n- {queryResult.ResultCode}({Res.common_ErrorCode}: {queryResult.ResultErrorCodeDisplay})\r\n- {queryResult.Reason}";


                        }
                    }, message: Res.common_OnQuery);
                    if (!string.IsNullOrWhiteSpace(errorLog))
                    {
                        this.IsBusy = false;

                        LogUtil.AddLog(log: errorLog, logType: LogType.ERROR);
                        // The alert shows errorLog directly; this method has no LogStr alert
                        // block.
                        DialogManager.Alert(self: base.Overlay, message: errorLog);
                    }
                }
                else
                {
                    var message = $"loadParam type mismatch: {loadParam}";
                    this.LogStr = string.IsNullOrWhiteSpace(this.LogStr) ? $"{message}" : $"{this.LogStr}\r\n---------------\r\n{message}";
                }
            }
            catch (Exception ex)
            {
                LogUtil.AddLog(log: $"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", logType: LogType.ERROR);
                this.IsBusy = false;
            }
            finally
            {
                this.LogStr = "";
                // IsBusy is reset on every exit, including after an exception.
                this.IsBusy = false;
            }

        }
        #endregion

        #region Chart
        /// <summary>
        /// 통신비 트랜드 차트 초기화.
        /// </summary>
        public SeriesChartViewModel SeriesChartInit(CommChargeTrendDataByCommCharge rowItem)
        {
            // Each call builds a fresh chart with an empty title; the custom legend is used
            // instead of the built-in one.
            SeriesChartViewModel chartVM = new SeriesChartViewModel(this)
            {
                ChartTitle = ""
            };

            chartVM.ShowLegend = false;
            chartVM.ShowCustomLegend = true;

            // Clearing first leaves only the three axes added below.
            chartVM.ClearAxesX();
            chartVM.ClearAxesY();

            // The X axis holds the months' DateTime values and labels them by month.
            chartVM.AddXAxis(ChartAxisDataType.DateTime,
                             ChartAxisType.X,
                             ChartAxisAlignment.Bottom,
                             Visibility.Visible,
                             "",
                             "",
                             $"MM월",
                             $"HH시mm분");

            // The axis names "cost" and "count" are the same strings passed as the last argument
            // of the series calls below: cost lines go with the left axis, count bars with the
            // right.
            chartVM.AddYAxis(ChartAxisDataType.NumericInt,
                             ChartAxisType.Y,
                             ChartAxisAlignment.Left,
                             "cost",
                             "",
                             "#,##0 천원",
                             $"HH시mm분ss초");

            chartVM.AddYAxis(ChartAxisDataType.NumericInt,
                            ChartAxisType.Y,
                            ChartAxisAlignment.Right,
                            "count",
                            "",
                            "#,##0 ea",
                            $"HH시mm분ss초");

            // If anything below throws, the exception is only logged, and the chart is still
            // returned with its axes but with whatever series and legends were added before the
            // failure.
            try
            {
                #region [.데이타 생성.]

                // All four series share xDatas; these Select queries are deferred and enumerate
                // MonthlyData when the chart reads them.
                var dt = rowItem.MonthlyData;

                var xDatas = dt.Select(i => i.TargetDateTime);
                // Series 1 and 3 are this year's and last year's unit counts; 2 and 4 are this
                // year's and last year's costs.
                var yChargeDatas1 = dt.Select(i => i.CurrentYearRmUnitCount);
                var yChargeDatas2 = dt.Select(i => i.CurrentYearCommCharge);

                var yChargeDatas3 = dt.Select(i => i.LastYearRmUnitCount);
                var yChargeDatas4 = dt.Select(i => i.LastYearCommCharge);

                // FindResource throws when a key is missing and the cast throws for a non-solid
                // brush; either one happens before any series is added.
                var thisColorCost = (SolidColorBrush)App.Current.FindResource("CommChargeTrendCurrentCost");
                var thisColorCount = (SolidColorBrush)App.Current.FindResource("CommChargeTrendCurrentCount");

                var lastColorCost = (SolidColorBrush)App.Current.FindResource("CommChargeTrendLastCost");
                var lastColorCount = (SolidColorBrush)App.Current.FindResource("CommChargeTrendLastCount");

                #endregion

                // One tooltip entry per month, carrying only the unit label for cost or count
                // series.
                var xcosttooltipDatas = dt.Select(c => new ToolTipMetadata(dataUnit: $"천원"));
                var xcounttooltipDatas = dt.Select(c => new ToolTipMetadata(dataUnit: $"EA"));

                // Cost lines are inserted before the count bars.
                chartVM.InsertXyDataSeries(SeriesChartDataType.DateTimeInt,
                                            xDatas,
                                            yChargeDatas2,
                                            xcosttooltipDatas,
                                            ChartGraphType.Line,
                                            thisColorCost,
                                            thisColorCost.Color,
                                            "금년 통신비",
                                            "current",
                                            "cost");

                chartVM.InsertXyDataSeries(SeriesChartDataType.DateTimeInt,
                                            xDatas,
                                            yChargeDatas4,
                                            xcosttooltipDatas,
                                            ChartGraphType.Line,
                                            lastColorCost,
                                            lastColorCost.Color,
                                            "작년 통신비",
                                            "last",
                                            "cost");

                chartVM.InsertXyDataSeries(SeriesChartDataType.DateTimeInt,
                                            xDatas,
                                            yChargeDatas1,
                                            xcounttooltipDatas,
                                            ChartGraphType.Bar,
                                            thisColorCount,
                                            thisColorCount.Color,
                                            "금년 단말기 수량",
                                            "",
                                            "count");

                chartVM.InsertXyDataSeries(SeriesChartDataType.DateTimeInt,
                                            xDatas,
                                            yChargeDatas3,
                                            xcounttooltipDatas,
                                            ChartGraphType.Bar,
                                            lastColorCount,
                                            lastColorCount.Color,
                                            "작년 단말기 수량",
                                            "",
                                            "count");

                // The built-in legend is off, so these entries repeat each series' name and brush
                // in insertion order.
                chartVM.CustomLegends.Add(new CommonLegendInfo(graphType: ChartGraphType.Line,
                                                                    legendName: "금년 통신비",
                                                                    dataSeriesBrush: thisColorCost));

                chartVM.CustomLegends.Add(new CommonLegendInfo(graphType: ChartGraphType.Line,
                                                               legendName: "작년 통신비",
                                                               dataSeriesBrush: lastColorCost));

                chartVM.CustomLegends.Add(new CommonLegendInfo(graphType: ChartGraphType.Bar,
                                                               legendName: "금년 단말기 수량",
                                                               dataSeriesBrush: thisColorCount));

                chartVM.CustomLegends.Add(new CommonLegendInfo(graphType: ChartGraphType.Bar,
                                                               legendName: "작년 단말기 수량",
                                                               dataSeriesBrush: lastColorCount,
                                                               isEnd: true));
            }
            catch (Exception ex)
            {
                LogUtil.AddLog(log: $"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", logType: LogType.ERROR);
            }

            // Returned even when series building failed, so the caller always gets a non-null
            // chart.
            return chartVM;
        }
        #endregion
    }
}
