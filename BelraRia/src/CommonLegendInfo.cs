using System.Windows.Media;

namespace BelraRia
{
    /// <summary>
    /// 커스텀 범례 항목 (SeriesChartViewModel.CustomLegends)
    /// </summary>
    public class CommonLegendInfo
    {
        /// <summary>
        /// 범례 항목: 그래프 종류, 이름, 시리즈 색상; isEnd는 마지막 항목 표시
        /// </summary>
        public CommonLegendInfo(ChartGraphType graphType, string legendName, Brush dataSeriesBrush, bool isEnd = false)
        {
            GraphType = graphType;
            LegendName = legendName;
            DataSeriesBrush = dataSeriesBrush;
            IsEnd = isEnd;
        }

        public ChartGraphType GraphType { get; set; }

        public string LegendName { get; set; }

        public Brush DataSeriesBrush { get; set; }

        public bool IsEnd { get; set; }
    }
}
