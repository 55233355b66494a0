using SciChart.Charting.Model.ChartSeries;

namespace BelraRia
{
    /// <summary>
    /// 이상 사용 마커 (X1, Y1 위치; Note는 툴팁으로 보여질 텍스트)
    /// </summary>
    public class MarkerAnnotation : CustomAnnotationViewModel
    {
        public string Note { get; set; }
    }
}
