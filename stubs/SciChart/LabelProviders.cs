// Stand-in for SciChart WPF (not served): the label provider base BelraRia's DatetimeLabelProvider derives from.
using System.Globalization;
using SciChart.Charting.Visuals.Axes;

namespace SciChart.Charting.Visuals.Axes.LabelProviders
{
    /// <summary>Turns axis values into the text of axis and cursor labels.</summary>
    public interface ILabelProvider
    {
        void Init(IAxisCore parentAxis);
        void OnBeginAxisDraw();
        string FormatLabel(IComparable dataValue);
        string FormatCursorLabel(IComparable dataValue);
    }

    /// <summary>Formats each value with the current culture; derived providers override the formats.</summary>
    public class TradeChartAxisLabelProvider : ILabelProvider
    {
        /// <summary>The axis this provider labels, once Init has been called.</summary>
        protected IAxisCore ParentAxis { get; private set; }

        public virtual void Init(IAxisCore parentAxis)
        {
            ParentAxis = parentAxis;
        }

        public virtual void OnBeginAxisDraw()
        {
        }

        public virtual string FormatLabel(IComparable dataValue)
        {
            return dataValue is IFormattable formattable
                ? formattable.ToString(null, CultureInfo.CurrentCulture)
                : dataValue?.ToString() ?? string.Empty;
        }

        public virtual string FormatCursorLabel(IComparable dataValue)
        {
            return FormatLabel(dataValue);
        }
    }
}
