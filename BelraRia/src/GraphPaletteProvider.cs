using DorleZo;
using SciChart.Charting.Visuals.PaletteProviders;

namespace BelraRia
{
    /// <summary>
    /// 차트 데이터 유형별 막대 색상 제공자 (Bar, StackBar)
    /// </summary>
    public class GraphPaletteProvider : IPaletteProvider
    {
        public GraphPaletteProvider(SeriseChartDataType dataType)
        {
            DataType = dataType;
        }

        public SeriseChartDataType DataType { get; }
    }
}
