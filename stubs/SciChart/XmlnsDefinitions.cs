// Stand-in for SciChart WPF (not served): the XAML namespace BelraRia's chart views use.
using System.Windows.Markup;

[assembly: XmlnsDefinition("http://schemas.abtsoftware.co.uk/scichart", "SciChart.Charting.Visuals")]
[assembly: XmlnsDefinition("http://schemas.abtsoftware.co.uk/scichart", "SciChart.Charting.Common.Extensions")]
[assembly: XmlnsPrefix("http://schemas.abtsoftware.co.uk/scichart", "s")]
