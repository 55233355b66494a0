// Stand-in for SciChart WPF (not served): the axis types and enums BelraRia's charts use.
namespace SciChart.Charting.Visuals.Axes
{
    /// <summary>An axis as a label provider or scrollbar sees it.</summary>
    public interface IAxisCore
    {
        IComparable GetDataValue(double pixelCoordinate);
    }

    /// <summary>When an axis fits its visible range to the data.</summary>
    public enum AutoRange
    {
        Once,
        Always,
        Never
    }

    /// <summary>The side of the chart an axis sits on.</summary>
    public enum AxisAlignment
    {
        Right,
        Left,
        Top,
        Bottom,
        Default
    }
}
