// Stand-in for SciChart WPF (not served): IRange, DoubleRange, IndexRange and RangeClipMode as BelraRia and NorveVio use them.
namespace SciChart.Data.Model
{
    /// <summary>A range an axis shows or is limited to.</summary>
    public interface IRange
    {
    }

    /// <summary>A range of double values, e.g. a visible range or a grow-by fraction pair.</summary>
    public class DoubleRange : IRange
    {
        public DoubleRange(double min, double max)
        {
            Min = min;
            Max = max;
        }

        public double Min { get; }

        public double Max { get; }
    }

    /// <summary>A range of point indices, as a category axis counts its points.</summary>
    public class IndexRange : IRange
    {
        public IndexRange(int min, int max)
        {
            Min = min;
            Max = max;
        }

        public int Min { get; }

        public int Max { get; }
    }

    /// <summary>Which ends of an axis' visible range its VisibleRangeLimit clips.</summary>
    public enum RangeClipMode
    {
        MinMax,
        Min,
        Max
    }
}
