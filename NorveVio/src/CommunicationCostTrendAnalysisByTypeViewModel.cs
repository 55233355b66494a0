/*
 * Drives the per-communication-type view of the communication cost trend screen. A single
 * base-year query filter feeds two server queries: monthly cost and terminal-count trends per
 * type, and the change history list. Both run in that order on load and on each query command.
 * Each successful result replaces its DTO view model wholesale, and selecting a trend row rebuilds
 * a dual-axis chart from that row's monthly data. Excel export reads whatever the two DTO view
 * models hold at that moment and writes two tables headed by the base year, while LogStr and
 * IsBusy are reset by each query's finally block.
 */
using LanvoRix;
using BelraRia;
using FensaTia;
using EldaVio;
using MelvaNex;
using PellaRen;
using ObvoTo;
using DorleZo;
using CommunityToolkit.Mvvm.Input;
using System.Data;
using System.Diagnostics;
using System.Runtime.CompilerServices;
using System.Windows.Input;
using System.Windows.Media;

namespace NorveVio
{
	/// <summary>
	/// 통신비트랜드분석 화면 통신타입별 VM
	/// </summary>
	public class CommunicationCostTrendAnalysisByTypeViewModel : DialogViewModel
	{
		#region Ctor

		public CommunicationCostTrendAnalysisByTypeViewModel(ViewModelBase parentViewModel = null) : base(parentViewModel)
		{
			WhoAmI = "통신비트랜드분석 - 통신타입별 VM";

			// MainVM is the shared singleton that carries the app config and runs both data
			// queries used below.
			MainVM = ViewModelMain.Instance;
			UserInfo = MainVM.AppConfig.UserInfo;
			QueryFilterVM = new QueryFilterViewModel();

			// The screen uses exactly one year filter, and it is also made current. OnQuery and
			// LoadAsync read it back as QueryFilterItems.First(), so it must stay the first item.
			var qfvm1 = new QueryFilterByYearDtoViewModel(this)
			{
				DateTitle = FensaTia.Localization.Res.common_BaseYear,
				QueryFilterGroupTitle = FensaTia.Localization.Res.common_QueryFilter
			};
			QueryFilterVM.QueryFilterItems.Add(qfvm1);
			QueryFilterVM.HasMoreFilters = false;
			QueryFilterVM.CurrentQueryFilterItem = qfvm1;

			// Handing these commands to the filter view model lets its query and export buttons
			// run this view model's OnQuery and OnExcelExport.
			QueryFilterVM.QueryCommand = QueryCommand;
			QueryFilterVM.ExcelExportCommand = ExcelExportCommand;

			// Empty DTO view models exist before the first query, so bindings have an object to
			// bind to until QueryAsync and HistoryQueryAsync replace them with server results.
			CommunicationCostTrendAnalysisDtoVM = new CommunicationCostTrendAnalysisDtoViewModel(this);
			CommunicationCostChangeHistoryDtoVM = new CommunicationCostChangeHistoryDtoViewModel(this);
		}

		#endregion


		#region // Property ==============================================================

		// 공통 -------

		/// <summary>
		/// 메인 VM
		/// </summary>
		public ViewModelMain MainVM { get; init; }

		/// <summary>
		/// 로그인 사용자 정보
		/// </summary>
		public UserItemInfo UserInfo { get; set; }

		// 쿼리조건 및 출력 뷰모델 -------

		/// <summary>
		/// 쿼리 필터 뷰모델
		/// </summary>
		public QueryFilterViewModel QueryFilterVM
		{
			get => _queryFilterVM;
			set => SetProperty(ref _queryFilterVM, value);
		}
		private QueryFilterViewModel _queryFilterVM;

		public CommunicationCostTrendAnalysisDtoViewModel CommunicationCostTrendAnalysisDtoVM
		{
			get => _communicationCostTrendAnalysisDtoVM;
			set => SetProperty(ref _communicationCostTrendAnalysisDtoVM, value);
		}
		private CommunicationCostTrendAnalysisDtoViewModel _communicationCostTrendAnalysisDtoVM;

		public CommunicationCostChangeHistoryDtoViewModel CommunicationCostChangeHistoryDtoVM
		{
			get => _communicationCostChangeHistoryDtoVM;
			set => SetProperty(ref _communicationCostChangeHistoryDtoVM, value);
		}
		private CommunicationCostChangeHistoryDtoViewModel _communicationCostChangeHistoryDtoVM;

		/// <summary>
		/// LineChart VM
		/// </summary>
		public SeriesChartViewModel SeriseChartVM
		{
			get => _seriseChartVM;
			set => SetProperty(ref _seriseChartVM, value);
		}
		private SeriesChartViewModel _seriseChartVM;

		public string DisplaySelectedRowTargetName
		{
			get => _displaySelectedRowTargetName;
			set => SetProperty(ref _displaySelectedRowTargetName, value);
		}
		private string _displaySelectedRowTargetName;
		#endregion


		#region // Command ==============================================================

		/// <summary>
		/// Each command is created lazily on first access and then cached, so the filter view model
		/// and the view receive the same instance.
		/// </summary>
		public ICommand QueryCommand => _queryCommand ?? (_queryCommand = new RelayCommand<object>(OnQuery, CanQuery));
		private RelayCommand<object> _queryCommand;

		public ICommand ExcelExportCommand => _excelExportCommand ?? (_excelExportCommand = new RelayCommand<object>(OnExcelExport, CanExcelExport));
		private RelayCommand<object> _excelExportCommand;

		public ICommand SelectionChangedCommand => _selectionChangedCommand ?? (_selectionChangedCommand = new RelayCommand<object>(OnSelectionChanged));
		private RelayCommand<object> _selectionChangedCommand;

		/// <summary>
		/// 엑셀 내보내기 가능 여부
		/// </summary>
		private bool CanExcelExport(object obj)
		{
			return true;
		}

		/// <summary>
		/// 엑셀 내보내기 실행
		/// </summary>
		private async void OnExcelExport(object obj)
		{
			if (!this.CanExcelExport(obj)) return;

			// The export stops with a toast when the trend query returned no communication types.
			if (this.CommunicationCostTrendAnalysisDtoVM?.IspCommTypeData.Count() == 0) {
				(this.ParentViewModel as IOverlay).ToastAsync("조회된 이력정보가 없습니다.");
				return;
			}
			LogUtil.AddLog($"엑셀 내보내기: obj={obj}", LogType.INFO, LogSrcType.CLIENT);

			// A cancelled or empty save dialog ends the export before any progress overlay is
			// shown.
			var filepath = UtilExcel.OpenExcelSaveDialog("통신비트랜드분석_통신타입별");
			if (string.IsNullOrEmpty(filepath)) return;

			try {
				await RunActionInProgressAsync(async (progress) => {
					LogUtil.AddLog($"RunActionInProgressAsync:  (ThreadId: {Thread.CurrentThread.ManagedThreadId} / IsBackground: {Thread.CurrentThread.IsBackground})", LogType.DEBUG, LogSrcType.CLIENT);
					progress?.Report($"{FensaTia.Localization.Res.common_Excel}: {FensaTia.Localization.Res.common_Begin}");

					// Keys become the table names passed to PagingExcelExport, one for the trend
					// rows and one for the change history.
					var restExportedTables = new Dictionary<string, DataTable>();

					List<Dictionary<string, string>> rows = [];
					Dictionary<string, string> row;

					foreach (var item in CommunicationCostTrendAnalysisDtoVM.IspCommTypeData)
					{
						// One row per communication type, starting with the type's display name,
						// or an empty string when the enum has no name attribute.
						row = new()
						{
							{ "통신타입", item.IspCommType.GetDisplayAttributeInfo<IspCommType>(DisplayAttrType.NAME) ?? "" },
						};
						foreach (var i in item.MonthlyData)
						{
							// Forecast months get a marker in the current-year column names, so a
							// forecast March yields the key "03월(예정) 통신비(천원)". Last-year keys
							// never carry the marker.
							var wasForecast = i.IsForecast ? "(예정)" : string.Empty;
							// Add throws if two monthly entries format to the same key, for
							// example two entries in the same month. The exception propagates to
							// the catch below, which logs it, and no file is written.
							row.Add(i.TargetDateTime.ToString($"MM월{wasForecast} 통신비(천원)"), i.CurrentYearCommCharge.ToString("n0") ?? "");
							row.Add(i.TargetDateTime.ToString($"MM월(작년) 통신비(천원)"), i.LastYearCommCharge.ToString("n0") ?? "");
							row.Add(i.TargetDateTime.ToString($"MM월{wasForecast} 단말기(ea)"), i.CurrentYearRmUnitCount.ToString("n0") ?? "");
							row.Add(i.TargetDateTime.ToString($"MM월(작년) 단말기(ea)"), i.LastYearRmUnitCount.ToString("n0") ?? "");
						}
						// The indexer is used here instead of Add, so these summary columns
						// overwrite rather than throw if a key already exists.
						row["월평균단가(통신비)"] = item.AverageUnitPrice.ToString("n0") ?? "";
						row["월평균단가(단말기)"] = item.AverageUnitQuantity.ToString("n0") ?? "";
						row["누적총액(통신비)"] = item.TotalUnitPrice.ToString("n0") ?? "";
						row["누적총액(단말기)"] = item.TotalQuantity.ToString("n0") ?? "";

						rows.Add(row);
					}
					var dtUnpaidTop10M = UtilExcel.ConvertToDataTable(rows);
					restExportedTables.Add("통신비트랜드", dtUnpaidTop10M);

					// The list is reset so the history table does not include trend rows. The
					// trend rows were already converted into their own table.
					rows = [];
					foreach (var item in CommunicationCostChangeHistoryDtoVM.DataList)
					{
						row = [];
						row["일시"] = item.ChangeDateTime.ToString("yyyy-MM-dd HH:mm:ss") ?? "";
						row["타입"] = item.MngType.GetDisplayAttributeInfo<MngType>(DisplayAttrType.NAME) ?? "";
						row["내용"] = item.Note ?? "";
						rows.Add(row);
					}
					var meterDetailTable = UtilExcel.ConvertToDataTable(rows);
					restExportedTables.Add("변동현황", meterDetailTable);

					// The header shows the base year taken from the current filter item, which is
					// the same item both queries used.
					var dicHeader = new Dictionary<string, string>
					{
						["기준년도"] = $"{QueryFilterVM.CurrentQueryFilterItem.StartYear}년"
					};
					UtilExcel.PagingExcelExport(filepath, "통신비트랜드분석_통신타입별", dicHeader, restExportedTables);

					progress?.Report($"{FensaTia.Localization.Res.common_Excel}: {FensaTia.Localization.Res.common_End}");
				});
			}
			catch (Exception e)
			{
				// Failures are only logged, and the user gets no alert from this method.
				LogUtil.AddLog($"{e.GetType()}\r\n{e.Message}\r\n{e.StackTrace}", LogType.ERROR, LogSrcType.CLIENT);
			}
		}

		/// <summary>
		/// 조회 실행 가능 여부
		/// </summary>
		private bool CanQuery(object obj)
		{
			return true;
		}

		/// <summary>
		/// 조회 실행
		/// </summary>
		private async void OnQuery(object obj)
		{
			try {
				if (!CanQuery(obj)) return;
				LogUtil.AddLog($"조회: obj={obj}", LogType.INFO, LogSrcType.CLIENT);

				await QueryAsync(QueryFilterVM.QueryFilterItems.First());
				await HistoryQueryAsync(QueryFilterVM.QueryFilterItems.First());
			}
			catch (Exception e)
			{
				LogUtil.AddLog($"{e.GetType()}\r\n{e.Message}\r\n{e.StackTrace}", LogType.ERROR, LogSrcType.CLIENT);
			}
		}

		private void OnSelectionChanged(object obj)
		{
			try
			{
				// Only trend rows react to a selection change, and other payloads are ignored. An
				// empty MonthlyData makes First throw, which is logged, and the previous chart
				// stays.
				if(obj is CommChargeTrendDataByIspCommType item) {
					DisplaySelectedRowTargetName = $"{item.MonthlyData.First()?.TargetDateTime.Year}년" + " - " + item.IspCommType.GetDisplayAttributeInfo<IspCommType>(DisplayAttrType.NAME);
					// A new chart view model is built for every selection rather than updating the
					// existing one. The Y-axis range is initialised afterwards so that it reflects
					// the new series.
					SeriseChartVM = SeriesChartInit(item);
					SeriseChartVM.YaxisVisibleRangeInitialize();
				}			
			}
			catch (Exception e)
			{
				LogUtil.AddLog($"{e.GetType()}\r\n{e.Message}\r\n{e.StackTrace}", LogType.ERROR, LogSrcType.CLIENT);
			}
		}


		#endregion


		#region // Basic Functions ==============================================================
		public override void InitiaizeVM([CallerMemberName] string caller = "")
		{
			base.InitiaizeVM(caller);
		}

		/// <summary>
		/// 화면 VM 로드 실행
		/// </summary>
		public override async Task LoadAsync(object loadParam = null, [CallerMemberName] string caller = "")
		{
			// The base load runs first, and then both queries run in the same order as OnQuery.
			await base.LoadAsync(loadParam, caller);

			await QueryAsync(QueryFilterVM.QueryFilterItems.First());
			await HistoryQueryAsync(QueryFilterVM.QueryFilterItems.First());
		}

		/// <summary>
		/// 화면 VM 리로드 실행
		/// </summary>
		public override async Task ReLoadAsync(object loadParam = null, [CallerMemberName] string caller = "")
		{
			// The stored LoadParam is forwarded instead of the loadParam argument, so a reload
			// repeats the original load parameters.
			await base.ReLoadAsync(this.LoadParam, caller);
		}

		/// <summary>
		/// 메시지서비스 설정
		/// </summary>
		public override void InitMessaging([CallerMemberName] string caller = "")
		{
			base.InitMessaging(caller);

			this.MessagingService = MessagingManager.Instance;
		}

		public override void Destroyed()
		{
			// Disposal happens before the base teardown, so the filter view model is released
			// while the base is still intact.
			this.Dispose();

			base.Destroyed();
		}
		protected override void Dispose(bool disposing)
		{
			// The disposedValue guard keeps a second call from disposing the filter view model
			// again. The base Dispose is still called each time.
			if (!disposedValue)
			{
				if (disposing)
				{
					QueryFilterVM?.Dispose();
					QueryFilterVM = null;
				}
			}
			base.Dispose(disposing);
		}

		#endregion


		#region //Custom Functions============================================================

		/// <summary>
		/// Expects the year filter view model, runs the trend query under the parent's progress
		/// overlay, and reports failures through LogStr and an alert.
		/// </summary>
		public async Task QueryAsync(object loadParam)
		{
			try
			{
				if (loadParam is QueryFilterByYearDtoViewModel queryParam)
				{
					string? errorLog = null;
					// The overlay comes from ParentViewModel cast to IOverlay, unlike
					// HistoryQueryAsync, which uses this view model's own
					// RunActionInProgressAsync.
					await ((ParentViewModel as IOverlay)!).RunActionInProgressAsync(async (progress) =>
					{
						LogUtil.AddLog($" (ThreadId: {Thread.CurrentThread.ManagedThreadId} / IsBackground: {Thread.CurrentThread.IsBackground})", LogType.DEBUG, LogSrcType.CLIENT);
						progress?.Report("통신비 트랜드 조회");

						// The base year is combined with today's month and day. On 29 February
						// with a non-leap base year the day becomes 28 February.
						var dt = new DateTime(queryParam.StartYear, DateTime.Today.Month, Math.Min(DateTime.Today.Day, DateTime.DaysInMonth(queryParam.StartYear, DateTime.Today.Month)));
						// The result carries both a status and data, and the data is used only
						// when IsSuccess is true.
						var qr = await MainVM.DataQueryCommunicationCostTrendAnalysis(dt);
						var baseResult = qr.QueryResult;

						if (baseResult.IsSuccess)
						{
							CommunicationCostTrendAnalysisDtoVM = qr.ResultData;
							if (!CommunicationCostTrendAnalysisDtoVM.IspCommTypeData.IsNullOrEmpty())
							{
								// The first communication type is preselected so that the view has
								// a selected row after every successful query.
								CommunicationCostTrendAnalysisDtoVM.SelectedIspCommTypeData = CommunicationCostTrendAnalysisDtoVM.IspCommTypeData.First();
							}
						}
						else
						{
							// On failure, the server's error log is combined with the result code,
							// the error code display and the reason. Building it inside the lambda
							// and copying it out lets the alert be shown after the overlay closes.
							errorLog = qr.ErrorLog;
							if (string.IsNullOrWhiteSpace(errorLog))
							{
								errorLog = $"{errorLog}\r\n- {baseResult.ResultCode}({FensaTia.Localization.Res.common_ErrorCode}: {baseResult.ResultErrorCodeDisplay})\r\n- {baseResult.Reason}";
							}
							else
							{
								errorLog += $"\r\n---------------\r\n{errorLog}\r\n- {baseResult.ResultCode}({FensaTia.Localization.Res.common_ErrorCode}: {baseResult.ResultErrorCodeDisplay})\r\n- {baseResult.Reason}";
							}
						}
					}, FensaTia.Localization.Res.common_OnQuery);
					if (!string.IsNullOrWhiteSpace(errorLog))
					{
						LogStr = errorLog;
					}
				}
				else
				{
					// A wrong parameter type is appended to any existing LogStr text after a
					// dashed separator line, so an earlier message is kept.
					string? mismatch = $"loadParam type mismatch: {loadParam}";
					if (string.IsNullOrWhiteSpace(LogStr))
					{
						LogStr = mismatch ?? "";
					}
					else
					{
						LogStr = LogStr! + "\r\n---------------\r\n" + (mismatch);
					}
				}

				// Any collected text is logged as an error and shown in an alert. IsBusy is
				// cleared first so the alert is not covered by the busy state.
				if (!string.IsNullOrWhiteSpace(LogStr))
				{
					IsBusy = false;

					LogUtil.AddLog(LogStr, LogType.ERROR, LogSrcType.CLIENT);
					DialogManager.Alert(Overlay, LogStr);
				}
			}
			catch (Exception e)
			{
				LogUtil.AddLog($"{e.GetType()}\r\n{e.Message}\r\n{e.StackTrace}", LogType.ERROR, LogSrcType.CLIENT);
				IsBusy = false;
			}
			finally
			{
				// The shared LogStr and IsBusy are cleared on every exit path, so the next query
				// starts without stale messages.
				LogStr = "";
				IsBusy = false;
			}
		}

		/// <summary>
		/// Loads the change history for the same base year as QueryAsync, and alerts directly from
		/// its local errorLog instead of going through LogStr.
		/// </summary>
		public async Task HistoryQueryAsync(object loadParam)
		{
			try
			{
				if (loadParam is QueryFilterByYearDtoViewModel queryParam)
				{
					string? errorLog = null;
					await base.RunActionInProgressAsync(async (progress) =>
					{
						LogUtil.AddLog($" (ThreadId: {Thread.CurrentThread.ManagedThreadId} / IsBackground: {Thread.CurrentThread.IsBackground})", LogType.DEBUG, LogSrcType.CLIENT);
						progress?.Report("원격단말기 자산현황 조회");

						// Same base-date construction as in QueryAsync, so both queries target the
						// same day.
						var dt = new DateTime(queryParam.StartYear, DateTime.Today.Month, Math.Min(DateTime.Today.Day, DateTime.DaysInMonth(queryParam.StartYear, DateTime.Today.Month)));
						var qr = await MainVM.DataQueryCommunicationCostChangeHistory(dt);
						var baseResult = qr.QueryResult;

						if (baseResult.IsSuccess)
						{
							// A successful result replaces the whole history view model that the
							// export reads from.
							CommunicationCostChangeHistoryDtoVM = qr.ResultData;
						}
						else
						{
							errorLog = qr.ErrorLog;
							if (string.IsNullOrWhiteSpace(errorLog))
							{
								errorLog = $"{errorLog}\r\n- {baseResult.ResultCode}({FensaTia.Localization.Res.common_ErrorCode}: {baseResult.ResultErrorCodeDisplay})\r\n- {baseResult.Reason}";
							}
							else
							{
								errorLog += $"\r\n---------------\r\n{errorLog}\r\n- {baseResult.ResultCode}({FensaTia.Localization.Res.common_ErrorCode}: {baseResult.ResultErrorCodeDisplay})\r\n- {baseResult.Reason}";
							}
						}
					}, FensaTia.Localization.Res.common_OnQuery);
					if (!string.IsNullOrWhiteSpace(errorLog))
					{
						IsBusy = false;

						LogUtil.AddLog(errorLog, LogType.ERROR, LogSrcType.CLIENT);
						DialogManager.Alert(Overlay, errorLog);
					}
				}
				else
				{
					// A type mismatch here is only appended to LogStr, and the finally block below
					// clears it again.
					string? mismatch = $"loadParam type mismatch: {loadParam}";
					if (string.IsNullOrWhiteSpace(LogStr))
					{
						LogStr = mismatch ?? "";
					}
					else
					{
						LogStr = LogStr! + "\r\n---------------\r\n" + (mismatch);
					}
				}
			}
			catch (Exception e)
			{
				LogUtil.AddLog($"{e.GetType()}\r\n{e.Message}\r\n{e.StackTrace}", LogType.ERROR, LogSrcType.CLIENT);
				IsBusy = false;
			}
			finally
			{
				LogStr = "";
				IsBusy = false;
			}
		}

		/// <summary>
		/// Builds a chart with a left axis with the id "cost" and a right axis with the id "count".
		/// The series below attach to an axis by passing that id, so bars and lines share the month
		/// X axis but scale independently.
		/// </summary>
		public SeriesChartViewModel SeriesChartInit(CommChargeTrendDataByIspCommType rowItem)
		{
			var chartVM = new SeriesChartViewModel(this, SeriseChartDataType.COMM_CHARGE_TREND, SeriseChartToolTipType.COMM_CHARGE_TREND);
			// ChartTitle
			chartVM.ChartTitle = "";
			// The built-in legend is off and CustomLegends is filled manually, so the legend
			// entries must be kept in step with the inserted series.
			chartVM.ShowLegend = false;
			chartVM.ShowCustomLegend = true;

			// Axis
			chartVM.ClearAxesX();
			chartVM.ClearAxesY();
			chartVM.AddXAxis(ChartAxisDataType.DateTime, ChartAxisType.X, ChartAxisAlignment.Bottom, System.Windows.Visibility.Visible, "", "", "MM월", "HH시mm분");
			chartVM.AddYAxis(
				ChartAxisDataType.NumericInt,
				ChartAxisType.Y,
				ChartAxisAlignment.Left,
				"cost",
				"",
				"#,##0 천원",
				"HH시mm분ss초",
				System.Windows.Visibility.Visible,
				0.0);
			chartVM.AddYAxis(ChartAxisDataType.NumericInt,
				ChartAxisType.Y,
				ChartAxisAlignment.Right,
				"count",
				"",
				"#,##0 ea",
				"HH시mm분ss초",
				System.Windows.Visibility.Visible,
				0.0);

			try
			{
				var dt = rowItem.MonthlyData;
				// Every source is projected from the same MonthlyData sequence, so the dates,
				// values and tooltip metadata line up one-to-one per month.
				var dateSource = dt.Select(d => d.TargetDateTime);
				var curCntSource = dt.Select(d => d.CurrentYearRmUnitCount);
				var curCostSource = dt.Select(d => d.CurrentYearCommCharge);
				var lastCntSource = dt.Select(d => d.LastYearRmUnitCount);
				var lastCostSource = dt.Select(d => d.LastYearCommCharge);

				// Colours come from application resources. A missing key makes FindResource throw,
				// and the catch then returns a chart that has axes but no series.
				SolidColorBrush curCostColor = (SolidColorBrush)App.Current.FindResource("CommChargeTrendCurrentCost");
				SolidColorBrush curCntColor = (SolidColorBrush)App.Current.FindResource("CommChargeTrendCurrentCount");
				SolidColorBrush lastCostColor = (SolidColorBrush)App.Current.FindResource("CommChargeTrendLastCost");
				SolidColorBrush lastCntColor = (SolidColorBrush)App.Current.FindResource("CommChargeTrendLastCount");

				// Per-point tooltip metadata only supplies a unit: "EA" for terminal counts and
				// "천원" for costs.
				var peakMetaData = dt.Select(c => new ToolTipMetadata($"EA"));
				var cuurentPeakMetaData = dt.Select(c => new ToolTipMetadata($"천원"));

				// cost
				chartVM.InsertXyDataSeries(SeriesChartDataType.DateTimeInt, dateSource, curCostSource, cuurentPeakMetaData, ChartGraphType.StackBar, curCostColor, curCostColor.Color, "금년 통신비", "current", "cost", false);
				chartVM.InsertXyDataSeries(SeriesChartDataType.DateTimeInt, dateSource, lastCostSource, cuurentPeakMetaData, ChartGraphType.StackBar, lastCostColor, lastCostColor.Color, "작년 통신비", "last", "cost", false);

				// count
				chartVM.InsertXyDataSeries(SeriesChartDataType.DateTimeInt, dateSource, curCntSource, peakMetaData, ChartGraphType.Line, curCntColor, curCntColor.Color, "금년 단말기 수량", "", "count", false);
				chartVM.InsertXyDataSeries(SeriesChartDataType.DateTimeInt, dateSource, lastCntSource, peakMetaData, ChartGraphType.Line, lastCntColor, lastCntColor.Color, "작년 단말기 수량", "", "count", true);

				chartVM.CustomLegends.Add(new CommonLegendInfo(ChartGraphType.Bar, "금년 통신비", curCostColor));
				chartVM.CustomLegends.Add(new CommonLegendInfo(ChartGraphType.Bar, "작년 통신비", lastCostColor));
				chartVM.CustomLegends.Add(new CommonLegendInfo(ChartGraphType.Line, "금년 단말기 수량", curCntColor));
				chartVM.CustomLegends.Add(new CommonLegendInfo(ChartGraphType.Line, "작년 단말기 수량", lastCntColor, true));

				return chartVM;
			}
			catch (Exception e)
			{
				LogUtil.AddLog($"{e.GetType()}\r\n{e.Message}\r\n{e.StackTrace}", LogType.ERROR, LogSrcType.CLIENT);
			}

			// Reached only after an exception, and it returns the partly built chart rather than
			// null, so OnSelectionChanged can still call YaxisVisibleRangeInitialize.
			return chartVM;
		}
		#endregion
	}

}
