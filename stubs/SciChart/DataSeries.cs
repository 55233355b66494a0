// Stand-in for SciChart WPF (not served): IDataSeries, XyDataSeries<TX,TY> and IPointMetadata as BelraRia and NorveVio use them.
namespace SciChart.Charting.Model.DataSeries
{
    /// <summary>Extra data carried with one point (e.g. its tooltip).</summary>
    public interface IPointMetadata
    {
    }

    /// <summary>The points a renderable series draws.</summary>
    public interface IDataSeries
    {
        string SeriesName { get; set; }

        /// <summary>Whether X values may be appended out of order.</summary>
        bool AcceptsUnsortedData { get; set; }

        /// <summary>The number of points.</summary>
        int Count { get; }

        /// <summary>The smallest Y value, or null while the series is empty.</summary>
        IComparable YMin { get; }

        /// <summary>The largest Y value, or null while the series is empty.</summary>
        IComparable YMax { get; }
    }

    /// <summary>Points of X and Y values, each with optional metadata.</summary>
    public class XyDataSeries<TX, TY> : IDataSeries
        where TX : IComparable
        where TY : IComparable
    {
        private readonly List<TX> _xValues = new List<TX>();
        private readonly List<TY> _yValues = new List<TY>();
        private readonly List<IPointMetadata> _metadata = new List<IPointMetadata>();

        public string SeriesName { get; set; }

        public bool AcceptsUnsortedData { get; set; }

        public int Count => _xValues.Count;

        public IComparable YMin => _yValues.Count == 0 ? null : _yValues.Min();

        public IComparable YMax => _yValues.Count == 0 ? null : _yValues.Max();

        /// <summary>Appends the points pairwise; metadata may be null (no metadata for any point).</summary>
        public void Append(IEnumerable<TX> x, IEnumerable<TY> y, IEnumerable<IPointMetadata> metadata)
        {
            List<TX> xs = x.ToList();
            List<TY> ys = y.ToList();
            List<IPointMetadata> ms = metadata?.ToList();
            if (xs.Count != ys.Count)
                throw new ArgumentException($"X has {xs.Count} values but Y has {ys.Count}.");
            if (ms != null && ms.Count != xs.Count)
                throw new ArgumentException($"There are {xs.Count} points but {ms.Count} metadata items.");

            _xValues.AddRange(xs);
            _yValues.AddRange(ys);
            _metadata.AddRange(ms ?? Enumerable.Repeat<IPointMetadata>(null, xs.Count));
        }
    }
}
