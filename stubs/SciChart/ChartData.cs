// Stand-in for SciChart WPF (not served): the legend data a LegendModifier holds, as BelraRia reads it.
using System.Collections.ObjectModel;

namespace SciChart.Charting.Model.ChartData
{
    /// <summary>The series a legend lists.</summary>
    public class ChartDataObject
    {
        public ObservableCollection<SeriesInfo> SeriesInfo { get; } = new ObservableCollection<SeriesInfo>();
    }

    /// <summary>One legend entry.</summary>
    public class SeriesInfo
    {
        public bool IsVisible { get; set; } = true;
    }
}
