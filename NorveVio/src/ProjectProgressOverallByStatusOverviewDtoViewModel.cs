/*
 * Holds the figures for a project progress summary screen as bindable properties and turns them
 * into label, legend and chart view models for display. Plain values are stored through
 * SetProperty, and most label getters build a new view model from the current values on every
 * read. The two chart getters create their chart once, then clear and refill it on each read.
 * Assigning CommStatusSeries rebuilds the three rate-change labels from its last two entries, and
 * assigning CommChargeByIspCommTypeList rebuilds the legend items, corrects their ratios and
 * publishes them to CommChargeByIspCommTypeLabelList.
 */
using LanvoRix;
using BelraRia;
using FensaTia;
using FensaTia.Localization;
using EldaVio;
using PellaRen;
using JalbeNex;
using DorleZo;
using SciChart.Charting.Model.DataSeries;
using SciChart.Charting.Visuals.Annotations;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Net.Http;
using System.Runtime.CompilerServices;
using System.Text.Json;
using System.Text.Json.Serialization;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Input;
using System.Windows.Media;

namespace NorveVio
{
    /// <summary>
    /// 사업 추진 현황 - 사업추진현황별 통계 정보 - VM
    /// </summary>
    public class ProjectProgressOverallByStatusOverviewDtoViewModel : ServiceBaseViewModel
    {
        /// <summary>
        /// 사업관리 Constructor
        /// </summary>
        public ProjectProgressOverallByStatusOverviewDtoViewModel(ViewModelBase parentViewModel = null) : base(parentViewModel)
		{
			// Sets a fixed descriptive name for this view model before anything else in the
			// constructor runs.
			WhoAmI = "사업추진종합정보 - 추진현황개요 DTO VM";
        }

        #region ▶ Property


        /// <summary>
        /// 총 급수전 개소 수 - 
        /// </summary>
        private int _totalSuyonggaCount;
        /// <summary>
        /// Raw total count; TotalSuyonggaCountLabelVM reads it on every get, so a new count shows
        /// once that label property is read again.
        /// </summary>
        public int TotalSuyonggaCount
        {
            get => _totalSuyonggaCount;
            set => SetProperty(ref _totalSuyonggaCount, value);
        }

        /// <summary>
        /// 총 급수전 개소 수 - 라벨 VM
        /// </summary>
        private LabelValueItemViewModel _totalSuyonggaCountLabelVM;
        public LabelValueItemViewModel TotalSuyonggaCountLabelVM
        {
            // Builds a new label on every read from the current count, passing it both as text and
            // as a number with unit "전"; for a count of 1250 the text is "1250" and the numeric
            // value is 1250.
            get => new LabelValueItemViewModel(Res.common_FaucetCountTotal, $"{TotalSuyonggaCount}", valueNumeric: TotalSuyonggaCount, unit: "전");
            set => SetProperty(ref _totalSuyonggaCountLabelVM, value);
        }


        /// <summary>
        /// 목표	-	타겟 급수전 개수
        /// </summary>
        private int _targetSuyonggaCount;
        /// <summary>
        /// Target count; it feeds ProjectTargetLabelVM and the first pie segment of
        /// SuyonggaCountChartVM.
        /// </summary>
        public int TargetSuyonggaCount
        {
            get => _targetSuyonggaCount;
            set => SetProperty(ref _targetSuyonggaCount, value);
        }

        /// <summary>
        /// 목표	-	타겟 급수전 비율
        /// </summary>
        private double _targetSuyonggaRatio;
        /// <summary>
        /// Target ratio, shown as supplied; nothing here computes it from the two counts.
        /// </summary>
        public double TargetSuyonggaRatio
        {
            get => _targetSuyonggaRatio;
            set => SetProperty(ref _targetSuyonggaRatio, value);
        }

        /// <summary>
        /// 사업 추진 현황	-	목표	-	라벨 VM
        /// </summary>
        private LabelValueRatioItemViewModel _projectTargetLabelVM;
        public LabelValueRatioItemViewModel ProjectTargetLabelVM
        {
            // Builds a new label on every read with the count as text, the supplied ratio in "%",
            // a fixed 80-wide label, the target colour type and a white foreground; with count 800
            // and ratio 64.0 it shows "800" 전 and 64.0 %.
            get => new LabelValueRatioItemViewModel(Res.common_ProjectTarget, $"{TargetSuyonggaCount}", TargetSuyonggaRatio, TargetSuyonggaCount, unit: "전", ratioUnit: "%")
            {
                LabelWidth = 80,
                DataColorType = DataColorType.ProjectTarget,
                LabelForegroundBrush = System.Windows.Media.Brushes.White,
            };
            set => SetProperty(ref _projectTargetLabelVM, value);
        }

        /// <summary>
        /// 목표	-	대상	제외	급수전 개수
        /// </summary>
        private int _nonTargetSuyonggaCount;
        /// <summary>
        /// Excluded count; it feeds ProjectNonTargetLabelVM and the second pie segment.
        /// </summary>
        public int NonTargetSuyonggaCount
        {
            get => _nonTargetSuyonggaCount;
            set => SetProperty(ref _nonTargetSuyonggaCount, value);
        }

        /// <summary>
        /// 목표	-	대상	제외	급수전 비율
        /// </summary>
        private double _nonTargetSuyonggaRatio;
        /// <summary>
        /// Excluded ratio, shown as supplied and not checked against TargetSuyonggaRatio.
        /// </summary>
        public double NonTargetSuyonggaRatio
        {
            get => _nonTargetSuyonggaRatio;
            set => SetProperty(ref _nonTargetSuyonggaRatio, value);
        }



        /// <summary>
        /// 사업 추진 현황	-	목표	-	제외	-	라벨 VM
        /// </summary>
        private LabelValueRatioItemViewModel _projectNonTargetLabelVM;
        public LabelValueRatioItemViewModel ProjectNonTargetLabelVM
        {
            // Same layout as the target label, but built from the excluded count and ratio with
            // the non-target colour type.
            get => new LabelValueRatioItemViewModel(Res.common_ProjectNonTarget, $"{NonTargetSuyonggaCount}", NonTargetSuyonggaRatio, NonTargetSuyonggaCount, unit: "전", ratioUnit: "%")
            {
                LabelWidth = 80,
                DataColorType = DataColorType.ProjectNonTarget,
                LabelForegroundBrush = System.Windows.Media.Brushes.White,
            };
            set => SetProperty(ref _projectNonTargetLabelVM, value);
        }


        /// <summary>
        /// 목표	-	차트VM
        /// </summary>
        private PieChartViewModel _suyonggaCountChartVM;
        public PieChartViewModel SuyonggaCountChartVM
        {
            get
            {
                // The pie chart is created only on the first read with its legend hidden, and
                // every later read reuses that same instance.
                _suyonggaCountChartVM ??= new(this)
                {
                    ShowLegend = false
                };

                // Segments are cleared on every read, so repeated reads replace the two segments
                // instead of adding more.
                _suyonggaCountChartVM.ClearPieChartSegmentVM();

                _suyonggaCountChartVM.ChartTitle = "추진현황";

                // The test looks at the counts, not the ratios: when both are 0 the chart is
                // returned with its title but no segments, and an error is logged.
                if (TargetSuyonggaCount == 0 && NonTargetSuyonggaCount == 0)
                {
                    LogUtil.AddLog($"TargetSuyonggaRatio and NonTargetSuyonggaRatio is All ZERO! Not Display Chart!", LogType.ERROR, LogSrcType.PC);
                    return _suyonggaCountChartVM;
                }

                // The value, label and brush lists are kept in the same order, so index 0 is the
                // target segment and index 1 is the excluded segment in all three; with 800 and
                // 450, 800 goes to the target segment and 450 to the excluded one.
                List<double> dataValuesList = new() { TargetSuyonggaCount, NonTargetSuyonggaCount };
                List<string> segmentLabelList = new() { Res.common_ProjectTarget, Res.common_ProjectNonTarget };

                // FindResource throws if either brush key is missing from the application
                // resources, and the cast needs each resource to be a Brush.
                List<System.Windows.Media.Brush> portionBrushList = new()
                            {
                                (System.Windows.Media.Brush)App.Current.FindResource("DonutProjectTargetItemNormalBackgroundBrush"),
                                (System.Windows.Media.Brush)App.Current.FindResource("DonutProjectNonTargetItemNormalBackgroundBrush")
                            };

                // Inserts both segments in one call, using the three parallel lists built above.
                _suyonggaCountChartVM.InsertPieChartData(segmentLabelList, dataValuesList, portionBrushList);

                return _suyonggaCountChartVM;
            }
        }

        /// <summary>
        /// 사업비 집행 실적
        /// </summary>
        private int _executionCost;
        /// <summary>
        /// Executed budget amount; ProjectBudgetExecutionLabelVM shows it as supplied.
        /// </summary>
        public int ExecutionCost
        {
            get => _executionCost;
            set => SetProperty(ref _executionCost, value);
        }

        /// <summary>
        /// 사업비 집행 실적 - 라벨 VM
        /// </summary>
        private LabelValueItemViewModel _projectBudgetExecutionLabelVM;
        public LabelValueItemViewModel ProjectBudgetExecutionLabelVM
        {
            // Built new on every read; the amount is shown unscaled with unit "백만", unlike the
            // charge labels below, which divide by 1000.
            get => new LabelValueItemViewModel(Res.common_ProjectBudgetActual, $"{ExecutionCost}", valueNumeric: ExecutionCost, unit: "백만");
            set => SetProperty(ref _projectBudgetExecutionLabelVM, value);
        }

        /// <summary>
        /// 사업비 예정
        /// </summary>
        private int _estimatedCost;
        /// <summary>
        /// Planned budget amount; ProjectBudgetExpectedLabelVM shows it as supplied.
        /// </summary>
        public int EstimatedCost
        {
            get => _estimatedCost;
            set => SetProperty(ref _estimatedCost, value);
        }

        /// <summary>
        /// 사업비 예정 - 라벨 VM
        /// </summary>
        private LabelValueItemViewModel _projectBudgetExpectedLabelVM;
        public LabelValueItemViewModel ProjectBudgetExpectedLabelVM
        {
            // Built new on every read from EstimatedCost with unit "백만" and no scaling.
            get => new LabelValueItemViewModel(Res.common_ProjectBudgetExpected, $"{EstimatedCost}", valueNumeric: EstimatedCost, unit: "백만");
            set => SetProperty(ref _projectBudgetExpectedLabelVM, value);
        }

        /// <summary>
        /// 가이드 문구
        /// </summary>
        private string _countRuleGuideMessage = $"폐전 제외 수전 기준";
        /// <summary>
        /// Starts with a fixed guide text and changes only when the setter is assigned.
        /// </summary>
        public string CountRuleGuideMessage
        {
            get => _countRuleGuideMessage;
            set => SetProperty(ref _countRuleGuideMessage, value);
        }


        /// <summary>
        /// 통신 상태 시리즈	-	개별 일자에 대한 수신율, 검침율, 통신율 값 리스트
        /// </summary>
        private IEnumerable<CommStatusSeries> _commStatusSeries;
        /// <summary>
        /// The sequence is enumerated several times (Count, LastOrDefault, ElementAt), so it should
        /// be a materialised collection whose contents stay the same between those calls.
        /// </summary>
        public IEnumerable<CommStatusSeries> CommStatusSeries
        {
            get => _commStatusSeries;

            set
            {
                // The three labels are rebuilt only when SetProperty reports a change, so
                // assigning the same reference again leaves them as they are.
                if (SetProperty(ref _commStatusSeries, value))
                {
                    // These defaults stand when the series is null or empty, so each label then
                    // shows value 0, difference 0 and no direction.
                    double valueLastR1 = 0, valueLastD1 = 0, valueLastM1 = 0;
                    double valueDiffR1 = 0, valueDiffD1 = 0, valueDiffM1 = 0;
                    bool? changedR1 = null, changedD1 = null, changedM1 = null;

                    if (!_commStatusSeries.IsNullOrEmpty())
                    {
                        // 가장 마지막을 기준으로 하되 전에 값이 있느냐에 따라 차이값 계산,
                        int seriesCnt = _commStatusSeries.Count();

                        // 가장 마지막
                        var data = _commStatusSeries.LastOrDefault();
                        // The last entry gives the current value, and the difference starts equal
                        // to that value; with a single entry of RcvRate 92.5 the label shows 92.5
                        // with a difference of 92.5 and no direction.
                        valueLastR1 = data.RcvRate;
                        valueDiffR1 = data.RcvRate;
                        valueLastD1 = data.MeterRate;
                        valueDiffD1 = data.MeterRate;
                        valueLastM1 = data.CommRate;
                        valueDiffM1 = data.CommRate;

                        // With two or more entries the difference is last minus second-to-last;
                        // for example, previous 90.0 and last 92.5 give 2.5 and direction true,
                        // while equal values give 0 and null.
                        if (seriesCnt > 1)
                        {
                            // 가장 마지막 전
                            var dataPrev = _commStatusSeries.ElementAt(seriesCnt - 2);
                            // If the second-to-last entry is null, the differences keep their
                            // single-entry values and the directions stay null.
                            if (dataPrev != null)
                            {
                                // 델타값
                                valueDiffR1 = data.RcvRate - dataPrev.RcvRate;
                                // Rising gives true, falling gives false, and an unchanged value
                                // gives null.
                                changedR1 = valueDiffR1 > 0 ? true : valueDiffR1 < 0 ? false : null;

                                // 델타값
                                valueDiffD1 = data.MeterRate - dataPrev.MeterRate;
                                changedD1 = valueDiffD1 > 0 ? true : valueDiffD1 < 0 ? false : null;

                                // 델타값
                                valueDiffM1 = data.CommRate - dataPrev.CommRate;
                                changedM1 = valueDiffM1 > 0 ? true : valueDiffM1 < 0 ? false : null;
                            }
                        }
                    }

                    // All three labels are replaced after each change and share one layout: a
                    // 60-wide value, a 40-wide difference and decimals allowed, with "%" for both
                    // value and difference.
                    YesterdayReceiveRateStatusLabelVM = new LabelValueChangedViewModel(Res.common_ReceiveRate,
                                                                                       valueLastR1,
                                                                                       valueDiffR1,
                                                                                       changedR1,
                                                                                       unit: "%",
                                                                                       valueChangedDiffUnit: "%")
                    {
                        ValueWidth = 60,
                        ValueChangedDiffWidth = 40,
                        IsValueNumericInteger = false
                    };

                    // Meter rate label, built from the D1 values in the same way as the receive
                    // rate label.
                    YesterdayMeterRateStatusLabelVM = new LabelValueChangedViewModel(Res.common_MeterRate,
                                                                                     valueLastD1,
                                                                                     valueDiffD1,
                                                                                     changedD1,
                                                                                     unit: "%",
                                                                                     valueChangedDiffUnit: "%")
                    {
                        ValueWidth = 60,
                        ValueChangedDiffWidth = 40,
                        IsValueNumericInteger = false
                    };

                    // Communication rate label, built from the M1 values in the same way.
                    YesterdayCommRateStatusLabelVM = new LabelValueChangedViewModel(Res.common_CommunicationRate,
                                                                                    valueLastM1,
                                                                                    valueDiffM1,
                                                                                    changedM1,
                                                                                    unit: "%",
                                                                                    valueChangedDiffUnit: "%")
                    {
                        ValueWidth = 60,
                        ValueChangedDiffWidth = 40,
                        IsValueNumericInteger = false
                    };
                }
            }
        }

        /// <summary>
        /// 통신 상태 항목	-	목표	-	수신율	-	라벨 VM
        /// </summary>
        private LabelValueChangedViewModel _yesterdayReceiveRateStatusLabelVM;
        /// <summary>
        /// In this class only the CommStatusSeries setter assigns these three labels, so they stay
        /// null until a series has been assigned.
        /// </summary>
        public LabelValueChangedViewModel YesterdayReceiveRateStatusLabelVM
        {
            get => _yesterdayReceiveRateStatusLabelVM; 
            set => SetProperty(ref _yesterdayReceiveRateStatusLabelVM, value); 
        }

        /// <summary>
        /// 통신 상태 항목	-	목표	-	검침율	-	라벨 VM
        /// </summary>/
        private LabelValueChangedViewModel _yesterdayMeterRateStatusLabelVM;
        public LabelValueChangedViewModel YesterdayMeterRateStatusLabelVM
        {
            get => _yesterdayMeterRateStatusLabelVM; 
            set => SetProperty(ref _yesterdayMeterRateStatusLabelVM, value);
        }

        /// <summary>
        /// 통신 상태 항목	-	목표	-	통신율	-	라벨 VM
        /// </summary>/
        private LabelValueChangedViewModel _yesterdayCommRateStatusLabelVM;
        public LabelValueChangedViewModel YesterdayCommRateStatusLabelVM
        {
            get => _yesterdayCommRateStatusLabelVM;  
            set => SetProperty(ref _yesterdayCommRateStatusLabelVM, value);
        }

        /// <summary>
        /// 통신 상태 항목	-	목표	-	차트 VM
        /// </summary>/
        private SeriesChartViewModel _commStatusAnalysisByDayChartVM;
        public SeriesChartViewModel CommStatusAnalysisByDayChartVM
        {
            get
            {
                // Created only on the first read, with the comm-status data type, a key/value
                // tooltip and an empty title; later reads reuse it.
                _commStatusAnalysisByDayChartVM ??= new(this, dataType: SeriseChartDataType.COMM_STATUS, tooltiptype: SeriseChartToolTipType.BASE_KEYVALUE)
                {
                    ChartTitle = ""
                };
                // Both axes are cleared and added again on every read, so repeated reads never
                // stack extra axes.
                _commStatusAnalysisByDayChartVM.ClearAxesX();
                _commStatusAnalysisByDayChartVM.ClearAxesY();
                // The X axis is a bottom DateTime axis labelled by day as "dd일", with "HH시mm분" as
                // the secondary format.
                var XAxis = _commStatusAnalysisByDayChartVM.AddXAxis(ChartAxisDataType.DateTime, ChartAxisType.X, axisAlignment: ChartAxisAlignment.Bottom, axisVisible: Visibility.Visible, axisId: "XDataDateTime", axisTitle: "", textFormatting: "dd일", subTextFormatting: "HH시mm분");
                // On the Y axis the quoted '%' is a literal suffix and does not scale by 100, and
                // "###0" drops decimals, so 92.4 is labelled "92%".
                var YAxis = _commStatusAnalysisByDayChartVM.AddYAxis(ChartAxisDataType.NumericDouble, ChartAxisType.Y, axisAlignment: ChartAxisAlignment.Left, axisId: "YDataRxMeterRate", axisTitle: "", textFormatting: "###0'%'", subTextFormatting: "HH시mm분ss초");

                // Series are cleared so that each read replaces the three lines instead of
                // appending to them.
                _commStatusAnalysisByDayChartVM.ClearRenderableSeriesVM();

                // A null series leaves the chart with axes only; an empty but non-null series goes
                // on and inserts three empty lines.
                if (CommStatusSeries == null)
                {
                    return _commStatusAnalysisByDayChartVM;
                }

                // These are deferred projections over CommStatusSeries, and all three lines use
                // the same dateTimeSeries as X, so their points line up by position.
                var dateTimeSeries = CommStatusSeries.Select(i => i.DateTime);
                var meterRateSeries = CommStatusSeries.Select(i => i.MeterRate);
                var rcvRateSeries = CommStatusSeries.Select(i => i.RcvRate);
                var commRateSeries = CommStatusSeries.Select(i => i.CommRate);
                // Gives one "%" tooltip metadata entry per point, and the same sequence is passed
                // to all three lines.
                var commRateLabelSeries = CommStatusSeries.Select(i => new ToolTipMetadata("%"));

                // The cast is to SolidColorBrush because its Color is used for the stroke; a
                // resource of any other Brush type throws InvalidCastException here.
                SolidColorBrush solidColorBrushRcvRate = (SolidColorBrush)App.Current.FindResource("ReceiveRateItemNormalBackgroundBrush");
                SolidColorBrush solidColorBrushMeterRate = (SolidColorBrush)App.Current.FindResource("MeterRateItemNormalBackgroundBrush");
                SolidColorBrush solidColorBrushCommRate = (SolidColorBrush)App.Current.FindResource("CommunicationRateItemNormalBackgroundBrush");

                // Lines are inserted in the order receive, meter, communication, each using one
                // brush for both fill and stroke, with the last argument as the line's display
                // name.
                _commStatusAnalysisByDayChartVM.InsertXyDataSeries(SeriesChartDataType.DateTimePercent,
                                                                    dateTimeSeries,
                                                                    rcvRateSeries,
                                                                    commRateLabelSeries,
                                                                    ChartGraphType.Line,
                                                                    chartFillBrush: solidColorBrushRcvRate,
                                                                    chartStrokeColor: solidColorBrushRcvRate.Color,
                                                                    Res.common_ReceiveRate);
                _commStatusAnalysisByDayChartVM.InsertXyDataSeries(SeriesChartDataType.DateTimePercent,
                                                                    dateTimeSeries,
                                                                    meterRateSeries,
                                                                    commRateLabelSeries,
                                                                    ChartGraphType.Line,
                                                                    chartFillBrush: solidColorBrushMeterRate,
                                                                    chartStrokeColor: solidColorBrushMeterRate.Color,
                                                                    Res.common_MeterRate);
                _commStatusAnalysisByDayChartVM.InsertXyDataSeries(SeriesChartDataType.DateTimePercent,
                                                                    dateTimeSeries,
                                                                    commRateSeries,
                                                                    commRateLabelSeries,
                                                                    ChartGraphType.Line,
                                                                    chartFillBrush: solidColorBrushCommRate,
                                                                    chartStrokeColor: solidColorBrushCommRate.Color,
                                                                    Res.common_CommunicationRate);

                return _commStatusAnalysisByDayChartVM;
            }
        }

        /// <summary>
        /// Percentage change in charge; its sign sets the direction of CommChargeStatusDiffLabel,
        /// and its value is shown as the difference.
        /// </summary>
        private double _commChargeStatusDiffRate;
        public double CommChargeStatusDiffRate
        {
            get => _commChargeStatusDiffRate;
            set => SetProperty(ref _commChargeStatusDiffRate, value);
        }

        /// <summary>
        /// Raw charge difference, scaled by 1000 for display in 천원.
        /// </summary>
        private int _commChargeStatusDiffValue;
        public int CommChargeStatusDiffValue
        {
            get => _commChargeStatusDiffValue;
            set => SetProperty(ref _commChargeStatusDiffValue, value);
        }

        private LabelValueChangedViewModel _commChargeStatusDiffLabel;
        public LabelValueChangedViewModel CommChargeStatusDiffLabel
        {
            get
            {
                // Positive gives true, negative gives false, and zero gives null.
                bool? changed = CommChargeStatusDiffRate > 0 ? true : CommChargeStatusDiffRate < 0 ? false : null;

                double newDiffRate = CommChargeStatusDiffRate;
                double newDiffValue = CommChargeStatusDiffValue;

                if (CommChargeStatusDiffValue != 0)
                {
                    // The division is integer division, done before the result widens to double,
                    // so it truncates toward zero: 1,234,567 becomes 1234 and -1,500 becomes -1.
                    newDiffValue = CommChargeStatusDiffValue / 1000;
                }

                // Built new on every read and written to the field before it is returned; there is
                // no label text, the value is an integer in "천원" at width 80, and the difference
                // is in "%".
                _commChargeStatusDiffLabel = new LabelValueChangedViewModel("", valueNumeric: newDiffValue, valueChangedDiff: newDiffRate, changed, unit: "천원", valueChangedDiffUnit: "%")
                { IsValueNumericInteger = true, ValueWidth = 80 };
                return _commChargeStatusDiffLabel;
            }
            set => SetProperty(ref _commChargeStatusDiffLabel, value);
        }

        private int _commChargeStatusExpectedValue;
        /// <summary>
        /// Raw expected charge, shown by CommChargeStatusExpectedValueLabel after scaling.
        /// </summary>
        public int CommChargeStatusExpectedValue
        {
            get => _commChargeStatusExpectedValue;
            set => SetProperty(ref _commChargeStatusExpectedValue, value);
        }

        private LabelValueItemViewModel _commChargeStatusExpectedValueLabel;
        public LabelValueItemViewModel CommChargeStatusExpectedValueLabel
        {
            get
            {
                double newValue = CommChargeStatusExpectedValue;
                
                if (CommChargeStatusExpectedValue != 0)
                {
                    // Integer division again truncates, so 2,999 becomes 2 and the label text
                    // becomes "2".
                    newValue = CommChargeStatusExpectedValue / 1000;
                }

                // Built new on every read, with the scaled number as both text and numeric value,
                // integer display and width 80.
                _commChargeStatusExpectedValueLabel = new LabelValueItemViewModel("", $"{newValue}", newValue, unit: $"천원")
                { IsValueNumericInteger = true, ValueWidth = 80 };
                return _commChargeStatusExpectedValueLabel;
            }
            set => SetProperty(ref _commChargeStatusExpectedValueLabel, value);
        }

        private IEnumerable<CommChargeInfoPerIspCommType> _commChargeByIspCommTypeList;
        public IEnumerable<CommChargeInfoPerIspCommType> CommChargeByIspCommTypeList
        {
            get => _commChargeByIspCommTypeList;
            set
            {
                // The result of SetProperty is ignored, so the legend list is rebuilt on every
                // assignment, including the same value or null.
                SetProperty(ref _commChargeByIspCommTypeList, value);

                List<LabelValueRatioItemViewModel> dataValuesList = new();

                if (!_commChargeByIspCommTypeList.IsNullOrEmpty())
                {
                    // Items are taken by index because the brush key depends on position: the
                    // first item uses "PieChartPortion1Brush", the second "PieChartPortion2Brush",
                    // and so on, and a missing key throws.
                    int count = _commChargeByIspCommTypeList.Count();
                    // Legend(범례) 등록
                    // PortionItemViewModel을 생성하여 List<LabelValueItemViewModel>에 추가 등록하여야 함.
                    for (int i = 0; i < count; i++)
                    {
                        var item = _commChargeByIspCommTypeList.ElementAt(i);
                        // The label is the display name of the item's IspCommType, looked up
                        // through its display attribute.
                        string label = item.IspCommType.GetDisplayAttributeInfo(DisplayAttrType.NAME);
                        System.Windows.Media.Brush legendPortionBrush = (System.Windows.Media.Brush)App.Current.FindResource($"PieChartPortion{(i + 1)}Brush");

                        // Each entry takes Charge as its text and number (unit 천원) and Per as its
                        // ratio in "%".
                        dataValuesList.Add(new LabelValueRatioItemViewModel(label, $"{item.Charge}", ratio: item.Per, valueNumeric: item.Charge, unit: "천원", ratioUnit: "%")
                        {
                            IsValueNumericInteger = true,
                            BackgroundBrush = legendPortionBrush
                        });
                    }
                }

                // 유효한 데이터가 아닐 때 비율 개정하지 않음.

                double valueTotal = dataValuesList.Sum(i => i.ValueNumeric.GetValueOrDefault());
                // The total is the sum of the numeric values with null counted as 0; when it is 0
                // or less (including an empty list) an error is logged, and the items keep their
                // supplied ratios and are published unfiltered.
                if (valueTotal <= 0)
                {
                    LogUtil.AddLog($"valueTotal is ZERO! Not Display! -> valueTotal={valueTotal}", LogType.ERROR, LogSrcType.PC);
                }
                else
                {
                    // 수치 비율 개정
                    double ratioTotal = dataValuesList.Sum(i => i.Ratio);
                    // A ratio sum below 100, or at or above 100.005, triggers recomputation of
                    // each ratio as its share of the total; charges 300 and 700 with supplied
                    // ratios 25 and 70 (sum 95) become 30 and 70, while a sum from 100 up to just
                    // under 100.005 keeps the supplied ratios.
                    if (ratioTotal < 100)
                    {
                        LogUtil.AddLog($"ratioTotal is less than 100! ReCalc using Value Numeric! -> ratioTotal={ratioTotal}", LogType.INFO, LogSrcType.PC);
                        foreach (LabelValueRatioItemViewModel item in dataValuesList)
                        {
                            item.Ratio = ((item.ValueNumeric.GetValueOrDefault() / (double)valueTotal) * 100);
                        }
                    }
                    else if (100.005 <= ratioTotal)
                    {
                        LogUtil.AddLog($"ratioTotal is greater than 100! ReCalc using Value Numeric! -> ratioTotal={ratioTotal}", LogType.INFO, LogSrcType.PC);
                        foreach (LabelValueRatioItemViewModel item in dataValuesList)
                        {
                            item.Ratio = ((item.ValueNumeric.GetValueOrDefault() / (double)valueTotal) * 100);
                        }
                    }

                    // Ratio가 0 초과인 데이터만 배열
                    dataValuesList = dataValuesList.Where(i => i.Ratio > 0).ToList();
                }

                // In the positive-total branch, items whose ratio is not above 0 have already been
                // dropped; the resulting list, possibly empty, replaces
                // CommChargeByIspCommTypeLabelList.
                CommChargeByIspCommTypeLabelList = dataValuesList;
            }
        }

        private IEnumerable<LabelValueRatioItemViewModel> _commChargeByIspCommTypeLabelList;
        /// <summary>
        /// Assigned by the CommChargeByIspCommTypeList setter in this class, holding the legend
        /// entries with corrected ratios.
        /// </summary>
        public IEnumerable<LabelValueRatioItemViewModel> CommChargeByIspCommTypeLabelList
        {
            get => _commChargeByIspCommTypeLabelList;
            set => SetProperty(ref _commChargeByIspCommTypeLabelList, value);
        }

        /// <summary>
        /// 업체별 현황
        /// </summary>
        private IEnumerable<StatusInfoPerCompany> _statusInfoByCompanyList;
        /// <summary>
        /// This list and the three below are stored exactly as given, and nothing in this class
        /// derives view models from them.
        /// </summary>
        public IEnumerable<StatusInfoPerCompany> StatusInfoByCompanyList
        {
            get => _statusInfoByCompanyList;
            set => SetProperty(ref _statusInfoByCompanyList, value);
        }

        /// <summary>
        /// 프로토콜별 현황
        /// </summary>
        private IEnumerable<StatusInfoPerProtocol> _statusInfoByProtocolList;
        public IEnumerable<StatusInfoPerProtocol> StatusInfoByProtocolList
        {
            get => _statusInfoByProtocolList;
            set => SetProperty(ref _statusInfoByProtocolList, value);
        }

        private IEnumerable<StatusInfoPerProject> _statusInfoByProjectList;
        public IEnumerable<StatusInfoPerProject> StatusInfoByProjectList
        {
            get => _statusInfoByProjectList;
            set => SetProperty(ref _statusInfoByProjectList, value);
        }

        private IEnumerable<StatusInfoPerIspCommType> _statusInfoByIspCommTypeList;
        public IEnumerable<StatusInfoPerIspCommType> StatusInfoByIspCommTypeList
        {
            get => _statusInfoByIspCommTypeList;
            set => SetProperty(ref _statusInfoByIspCommTypeList, value);
        }

        #endregion ▶ Property

        #region ▶ Command

        /// <summary>
        /// 서브시스템 프로젝트 목록에서 체크박스를 이용한 항목 선택 처리 Command. 사용자 로그 기록용도.
        /// </summary>
        public ICommand ListItemCheckedCommand { get; set; }

        /// <summary>
        /// 테이블 목록에서 항목 선택 처리 Command. 사용자 로그 기록용도.
        /// </summary>
        public ICommand ListItemSelectedCommand { get; set; }

        /// <summary>
        /// Excel 내보내기 Command
        /// </summary>
        public ICommand ExcelExportCommand { get; set; }

        /// <summary>
        ///  사업별 현황 및 사업 추진 현황 항목에서 프로젝트를 선택한 항목에 대한 추진추이화면으로 바뀌면서 해당 프로젝트에 대한 추진현황 추이 보기.
        /// </summary>
        public ICommand RegisterSelectedItemLinkCommand { get; set; }

        /// <summary>
        /// 수신율, 검침율, 통신율 Label 항목을 선택 하였을 때 추진추이현황 차트를 보게 함.
        /// </summary>
        public ICommand ReceiveRateTrendLinkCommand { get; set; }
        #endregion ▶ Command

        #region ▶ Public Method

        /// <summary>
        /// 사업별 추진현황 VM Initialize
        /// </summary>
        /// <param name="caller"></param>
        public override void InitiaizeVM([CallerMemberName] string caller = "")
        {
            // Adds nothing to the base initialisation and passes the caller name through
            // unchanged.
            base.InitiaizeVM(caller);
        }
        /// <summary>
        /// 사업별 추진현황 VM 비동기 Load
        /// </summary>
        /// <param name="loadParam"></param>
        /// <param name="caller"></param>
        /// <returns></returns>
        public override async Task LoadAsync(object loadParam = null, [CallerMemberName] string caller = "")
        {
            // Adds no loading of its own: loadParam and caller go to the base unchanged, and the
            // properties above change only when their setters are assigned.
            await base.LoadAsync(loadParam, caller);
        }
        #endregion ▶ Public Method
    }
}
