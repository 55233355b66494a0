// Stand-in for SciChart WPF (not served): LineDrawMode as BelraRia's column series set it.
namespace SciChart.Charting.Visuals.RenderableSeries
{
    /// <summary>How a series draws across NaN (missing) points.</summary>
    public enum LineDrawMode
    {
        Gaps,
        ClosedLines
    }
}
