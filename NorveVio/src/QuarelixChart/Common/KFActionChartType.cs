/*
 * Holds the chart options in one enum: drawer kinds, series and axis kinds, and the time ranges
 * for the X axis, grouped by the comments inside.
 */
namespace QuarelixChart.Common
{
    public enum KFActionChartType
    {
        /// <summary>
        /// Members have no explicit values, so None is 0 and the rest count up in order; inserting
        /// a member shifts every later value.
        /// </summary>
        None,
        // ChartDrawer 종류
        ScatterPlotRender,
        BarRender,
        LineRender,
        StackedBarRender,
        GroupedBarRender,
        StackedColumnRender,
        GroupedColumnRender,
        FanChartRender,
        CandleStickRender,

        // seriesType
        CategoryDateAxis,
        DateTimeAxisCBarSeries,
        DateTimeAxisSeries,
        CategoryAxisSeries,
        NumericCategotyAxisSeries,
        DateTimeCategotyAxisSeries,
        NumericAxis,
        CategoryAxis,
        DateTimeAxis,
        CategoryDateYAxis,
        DateTimeToImageAxisSeries,
        WaterfallSeries,

        // MinXAxis
        DateTimeRange5Min,
        DateTimeRange10Min,
        DateTimeRange1Hour,
        DateTimeRange1Day,
        DateTimeRange1Month,
        DateTimeRange1Year,
    }
}
