using System;
using BelraRia.Annotation;
using SciChart.Charting.Model.ChartSeries;

namespace BelraRia
{
    /// <summary>
    /// X축 기준점 마커; XaxisPointMarker가 뷰
    /// </summary>
    public class XaxisPointMarkerAnnotation : CustomAnnotationViewModel
    {
        public override Type ViewType => typeof(XaxisPointMarker);

        public string Note { get; set; }
    }
}
