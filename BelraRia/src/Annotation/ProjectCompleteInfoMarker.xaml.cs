/*
 * Code-behind for the SciChart MVVM annotation view that ProjectMarkerAnnotation returns as its
 * ViewType; the constructor loads the XAML-defined content.
 */
using BelraRia.DataClass;
using SciChart.Charting.Visuals.Annotations;

namespace BelraRia.Annotation
{
	/// <summary>
	/// Interaction logic for ProjectCompleteInfoMarker.xaml
	/// </summary>
	public partial class ProjectCompleteInfoMarker : CustomAnnotationForMvvm
	{
		public ProjectCompleteInfoMarker()
		{
			InitializeComponent();
		}
	}
}
