/*
 * Turns a collection of communication history totals into a day-scale line chart of three success
 * rates. The collection is set through CommunicationHistoryTotalDtoVM. The chart view model is
 * created once, and every read of CommStatusAnalysisByDayChartVM clears and re-adds its axes and
 * series from whichever collection is current at that moment. Items are sorted by BaseDateTime,
 * and the receive, meter and communication rates each become one line series sharing the same time
 * values. With no collection set, the chart comes back with axes but no series.
 */
using LanvoRix;
using BelraRia;
using FensaTia;
using FensaTia.Localization;
using PellaRen;
using DorleZo;
using SciChart.Charting.Model.DataSeries;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Media;

namespace NorveVio
{
    /// <summary>
    /// 통신현황 분석 DTO VM
    /// </summary>
    public class CommunicationStatusAnalysisGridViewByDayDtoViewModel : ServiceBaseViewModel
    {
        /// <summary>
        /// Source rows for the chart; while this is null the chart getter returns axes only.
        /// </summary>
        private IEnumerable<CommunicationHistoryTotalDtoViewModel> _communicationHistoryTotalDtoVM;
        /// <summary>
        /// Cached chart view model, built on first read and reused afterwards, so later reads reset
        /// its contents instead of replacing the instance.
        /// </summary>
        private BelraRia.SeriesChartViewModel _commStatusAnalysisByDayChartVM;
        public CommunicationStatusAnalysisGridViewByDayDtoViewModel(ViewModelBase parentViewModel = null) : base(parentViewModel)
        {
            this.WhoAmI = "통신현황분석 표보기(일)  DTO VM";

            this.MainVM = ViewModelMain.Instance;

            this.UserInfo = this.MainVM.AppConfig.UserInfo;
        }

        public ViewModelMain MainVM { get; init; }

        public UserItemInfo UserInfo { get; set; }

        public IEnumerable<CommunicationHistoryTotalDtoViewModel> CommunicationHistoryTotalDtoVM
        {
            get
            {               
                return _communicationHistoryTotalDtoVM;
            }
            set
            {
                SetProperty(ref _communicationHistoryTotalDtoVM, value);
            }
        }

        public BelraRia.SeriesChartViewModel CommStatusAnalysisByDayChartVM
        {
            get 
            {
                // ??= constructs the chart only when the field is null, so bindings to the
                // returned instance stay valid across reads.
                _commStatusAnalysisByDayChartVM ??= new SeriesChartViewModel(this, SeriseChartDataType.COMM_STATUS
                    , SeriseChartToolTipType.BASE_KEYVALUE
                    , false)
                {
                    ChartTitle = ""
                };

                // Both axis sets are cleared first so repeated reads do not stack duplicate axes.
                _commStatusAnalysisByDayChartVM.ClearAxesX();

                _commStatusAnalysisByDayChartVM.ClearAxesY();

                _commStatusAnalysisByDayChartVM.AddXAxis(
                    ChartAxisDataType.DateTime,
                    ChartAxisType.X,
                    ChartAxisAlignment.Bottom,
                    Visibility.Visible,
                    "XDataDateTime", "",
                    "dd일",
                    "HH시mm분");
                // The quoted '%' in ###0'%' is a literal suffix rather than the percent specifier,
                // so a rate of 95.4 shows as "95%" and is not multiplied by 100.
                _commStatusAnalysisByDayChartVM.AddYAxis(
                    ChartAxisDataType.NumericDouble,
                    ChartAxisType.Y,
                    ChartAxisAlignment.Left,
                    "YDataRxMeterRate", "",
                    "###0'%'",
                    "HH시mm분ss초",
                    Visibility.Visible,
                    0.0);

                // Series are cleared before the null check, so reading after the collection is set
                // to null yields an empty chart.
                _commStatusAnalysisByDayChartVM.ClearRenderableSeriesVM();

                if (_communicationHistoryTotalDtoVM == null)
                    return _commStatusAnalysisByDayChartVM;

                //순서 정렬
                var vms = _communicationHistoryTotalDtoVM.OrderBy(c => c.BaseDateTime);

                // OrderBy is stable and every Select reads the same sorted query, so x and y
                // values line up by index.
                var xDtVal = vms.Select(i => i.BaseDateTime);
                var yDecVal = vms.Select(i => i.GumchimSuccessRate);
                var yDec1Val = vms.Select(i => i.ReceiveSuccessRate);
                var yDec2Val = vms.Select(i => i.CommunicationSuccessRate);

                // One tooltip entry per item keeps its count equal to the point count.
                var toolTipMepaData = vms.Select(i => new ToolTipMetadata("%"));

                // FindResource throws if a key is absent, and the cast fails if the resource is
                // not a SolidColorBrush.
                var receiveBrush = (SolidColorBrush)App.Current.FindResource("ReceiveRateItemNormalBackgroundBrush");
                var gumchimBrush = (SolidColorBrush)App.Current.FindResource("MeterRateItemNormalBackgroundBrush");
                var commBrush = (SolidColorBrush)App.Current.FindResource("CommunicationRateItemNormalBackgroundBrush");

                _commStatusAnalysisByDayChartVM.InsertXyDataSeries(
                    SeriesChartDataType.DateTimePercent,
                    xDtVal,
                    yDec1Val,
                    toolTipMepaData,
                    ChartGraphType.Line,
                    receiveBrush,
                    receiveBrush.Color,
                    Res.common_ReceiveRate
                    );

                _commStatusAnalysisByDayChartVM.InsertXyDataSeries(
                    SeriesChartDataType.DateTimePercent,
                    xDtVal,
                    yDecVal , 
                    toolTipMepaData,
                    ChartGraphType.Line,
                    gumchimBrush,
                    gumchimBrush.Color,
                    Res.common_MeterRate
                    );

                _commStatusAnalysisByDayChartVM.InsertXyDataSeries(
                    SeriesChartDataType.DateTimePercent,
                    xDtVal,
                    yDec2Val,
                    toolTipMepaData,
                    ChartGraphType.Line,
                    commBrush,
                    commBrush.Color,
                    Res.common_CommunicationRate
                    );

                return _commStatusAnalysisByDayChartVM;
            }
        }
    }
}
