// Stand-in for SciChart WPF (not served): the palette provider a renderable series view model holds.
namespace SciChart.Charting.Visuals.PaletteProviders
{
    /// <summary>Colours a series point by point in place of its single stroke/fill.</summary>
    public interface IPaletteProvider
    {
    }
}
