// Stand-in for SciChart WPF (not served): ModifierGroup and LegendModifier as BelraRia reads them from a surface.
using System.Collections.ObjectModel;
using SciChart.Charting.Model.ChartData;

namespace SciChart.Charting.ChartModifiers
{
    /// <summary>A behaviour attached to a chart surface (zoom, legend, ...).</summary>
    public abstract class ChartModifierBase
    {
    }

    /// <summary>Several modifiers on one surface.</summary>
    public class ModifierGroup : ChartModifierBase
    {
        public ObservableCollection<ChartModifierBase> ChildModifiers { get; } = new ObservableCollection<ChartModifierBase>();
    }

    /// <summary>Holds the legend entries of the surface's series.</summary>
    public class LegendModifier : ChartModifierBase
    {
        public ChartDataObject LegendData { get; set; }
    }
}
