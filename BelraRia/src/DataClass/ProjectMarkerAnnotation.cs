/*
 * Annotation view model whose ViewType points at the ProjectCompleteInfoMarker control, so a chart
 * showing this view model draws that control; Note carries free text alongside it.
 */
using BelraRia.Annotation;
using SciChart.Charting.Model.ChartSeries;
using System;


namespace BelraRia.DataClass
{
    public class ProjectMarkerAnnotation : CustomAnnotationViewModel
    {
        public override Type ViewType
        {

            get
            {
                return typeof(ProjectCompleteInfoMarker);
            }
        }

        public string Note { get; set; }


    }
}
