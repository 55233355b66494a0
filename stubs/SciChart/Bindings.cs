// Stand-in for SciChart WPF (not served): the markup extensions that hand a surface its view model's series and axes.
using System.Windows.Data;
using System.Windows.Markup;

namespace SciChart.Charting.Common.Extensions
{
    /// <summary>{s:SeriesBinding Path}: binds a surface's RenderableSeries to the view model's series.</summary>
    public class SeriesBinding : MarkupExtension
    {
        public SeriesBinding(string path)
        {
            Path = path;
        }

        public string Path { get; set; }

        public override object ProvideValue(IServiceProvider serviceProvider) => new Binding(Path).ProvideValue(serviceProvider);
    }

    /// <summary>{s:AxesBinding Path}: binds a surface's XAxes or YAxes to the view model's axes.</summary>
    public class AxesBinding : SeriesBinding
    {
        public AxesBinding(string path) : base(path)
        {
        }
    }
}
