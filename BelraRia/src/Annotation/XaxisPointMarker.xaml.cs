using SciChart.Charting.Visuals.Annotations;

namespace BelraRia.Annotation
{

	/// <summary>
	/// Interaction logic for XaxisPointMarker.xaml
	/// </summary>
	public partial class XaxisPointMarker : CustomAnnotationForMvvm
	{
		/// <summary>
		/// Custom marker view whose content comes from its XAML.
		/// </summary>
		public XaxisPointMarker()
		{
			InitializeComponent();
		}
	}
}
