/*
 * Builds an hour-scale line chart from a collection of communication history totals. Set the
 * collection through CommunicationHistoryTotalDtoVM, then read CommStatusAnalysisByDayChartVM.
 * Each read clears the lazily created chart and rebuilds its axes and series. The rows are sorted
 * by BaseDateTime, and only the receive and meter success rates are plotted, as two series sharing
 * one time axis labelled by day and hour. If no collection is set, the chart has axes and no
 * series.
 */
using LanvoRix;
using BelraRia;
using FensaTia;
using FensaTia.Localization;
using PellaRen;
using DorleZo;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Media;

namespace NorveVio
{
    /// <summary>
    /// 통신현황 분석 DTO VM
    /// </summary>
    public class CommunicationStatusAnalysisGridViewByHourDtoViewModel : ServiceBaseViewModel
    {
        /// <summary>
        /// Rows feeding the chart; null means the chart is returned without series.
        /// </summary>
        private IEnumerable<CommunicationHistoryTotalDtoViewModel> _communicationHistoryTotalDtoVM;
        /// <summary>
        /// Lazily created chart instance, reused across reads of the chart property.
        /// </summary>
        private BelraRia.SeriesChartViewModel _commStatusAnalysisByDayChartVM;
        public CommunicationStatusAnalysisGridViewByHourDtoViewModel(ViewModelBase parentViewModel = null) : base(parentViewModel)
        {
            this.WhoAmI = "통신현황분석 표보기(시)  DTO VM";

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
                // The chart is constructed only on first read; afterwards the same object is
                // returned with rebuilt contents.
                _commStatusAnalysisByDayChartVM ??= new SeriesChartViewModel(this
                    ,SeriseChartDataType.COMM_STATUS_HOUR
                    , SeriseChartToolTipType.COMM_STATUS_HOUR | SeriseChartToolTipType.COMM_STATUS_HOUR
                    , false)
                {
                    ChartTitle = ""
                };

                // Clearing before adding keeps exactly one X and one Y axis however many times the
                // getter runs.
                _commStatusAnalysisByDayChartVM.ClearAxesX();

                _commStatusAnalysisByDayChartVM.ClearAxesY();

                // The X labels carry both day and hour because hourly points span several days.
                _commStatusAnalysisByDayChartVM.AddXAxis(
                    ChartAxisDataType.DateTime,
                    ChartAxisType.X,
                    ChartAxisAlignment.Bottom,
                    Visibility.Visible,
                    "XDataDateTime", "",
                    "dd일/HH시",
                    "HH시mm분");
                // '%' is quoted in the format, so values are shown as already-scaled percentages,
                // for example 87.2 as "87%".
                _commStatusAnalysisByDayChartVM.AddYAxis(
                    ChartAxisDataType.NumericDouble,
                    ChartAxisType.Y,
                    ChartAxisAlignment.Left,
                    "YDataRxMeterRate", "",
                    "###0'%'",
                    "HH시mm분ss초",
                    Visibility.Visible,
                    0.0);

                // Old series are dropped before the null check, so a null collection leaves the
                // chart empty.
                _commStatusAnalysisByDayChartVM.ClearRenderableSeriesVM();

                if (_communicationHistoryTotalDtoVM == null)
                    return _commStatusAnalysisByDayChartVM;

                //순서 정렬
                var vms = _communicationHistoryTotalDtoVM.OrderBy(c => c.BaseDateTime);

                // Both y sequences come from the same stably sorted query, so each rate stays
                // paired with its own timestamp.
                var xDtVal = vms.Select(i => i.BaseDateTime);
                var yDecVal = vms.Select(i => i.GumchimSuccessRate);
                var yDec1Val = vms.Select(i => i.ReceiveSuccessRate);

                // Tooltip entries are produced one per row so their count matches the points.
                var toolTipMepaData = vms.Select(i => new ToolTipMetadata("%"));

                var receiveBrush = (SolidColorBrush)App.Current.FindResource("ReceiveRateItemNormalBackgroundBrush");
                var gumchimBrush = (SolidColorBrush)App.Current.FindResource("MeterRateItemNormalBackgroundBrush");

                // The receive series is inserted before the meter series; both reuse xDtVal and
                // the tooltip data.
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
                    yDecVal, 
                    toolTipMepaData,
                    ChartGraphType.Line,
                    gumchimBrush,
                    gumchimBrush.Color,
                    Res.common_MeterRate
                    );

                return _commStatusAnalysisByDayChartVM;
            }
        }
    }
}
