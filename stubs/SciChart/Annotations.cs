// Stand-in for SciChart WPF (not served): CustomAnnotationForMvvm, the base of BelraRia's marker views.
using System.Windows.Controls;

namespace SciChart.Charting.Visuals.Annotations
{
    /// <summary>The view of a CustomAnnotationViewModel: a plain content control.</summary>
    public class CustomAnnotationForMvvm : ContentControl
    {
    }
}
