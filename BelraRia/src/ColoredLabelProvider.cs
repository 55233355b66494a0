using SciChart.Charting.Visuals.Axes.LabelProviders;

namespace BelraRia
{
    /// <summary>
    /// 일자별 X축(DateTime) 라벨 제공자
    /// </summary>
    public class ColoredLabelProvider : TradeChartAxisLabelProvider
    {
    }
}
