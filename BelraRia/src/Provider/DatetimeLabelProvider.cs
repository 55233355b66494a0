/*
 * Formats date-time axis values using two configurable format strings, one for tick labels and one
 * for the cursor. FormatLabel and FormatCursorLabel both pass the raw value through TryToDateTime,
 * which accepts a DateTime or a numeric tick count. Any value it cannot convert goes back to the
 * base provider's formatting unchanged.
 */
using SciChart.Charting.Visuals.Axes;
using SciChart.Charting.Visuals.Axes.LabelProviders;
using System;
using System.Globalization;

namespace BelraRia.Provider
{
    public class DatetimeLabelProvider : TradeChartAxisLabelProvider
    {
        public string LabelFormat { get; set; } = "MM-dd HH시";

        public string CursorFormat { get; set; } = "yyyy-MM-dd HH:mm";

		public DatetimeLabelProvider() : base()
		{
		}

		/// <summary>
		/// One format string replaces both the tick-label and cursor-label formats.
		/// </summary>
		public DatetimeLabelProvider(string foramt) : base()
		{
			LabelFormat = foramt;
			CursorFormat = foramt;
		}

		public override void Init(IAxisCore parentAxis)
        {
            base.Init(parentAxis);
        }

        public override void OnBeginAxisDraw()
        {
            base.OnBeginAxisDraw();
        }

        public override string FormatLabel(IComparable dataValue)
        {
            if (!TryToDateTime(dataValue, out var dt))
                return base.FormatLabel(dataValue);

            return dt.ToString(LabelFormat, CultureInfo.CurrentCulture);
        }

        public override string FormatCursorLabel(IComparable dataValue)
        {
            if (!TryToDateTime(dataValue, out var dt))
                return base.FormatCursorLabel(dataValue);

            return dt.ToString(CursorFormat, CultureInfo.CurrentCulture);
        }

        private static bool TryToDateTime(IComparable value, out DateTime dt)
        {
            switch (value)
            {
                case DateTime dateTime:
                    dt = dateTime;
                    return true;
                case double:
                case long:
                case int:
                    // Negative, too-large or NaN values are no valid tick count; they fall back
                    // to the base formatting.
                    try
                    {
                        // Numbers are read as DateTime ticks (100-nanosecond units since
                        // 0001-01-01); Convert.ToInt64 rounds a double to the nearest integer with
                        // ties to even, so 1.5 becomes 2 and 2.5 becomes 2.
                        dt = new DateTime(Convert.ToInt64(value));
                        return true;
                    }
                    catch (Exception e) when (e is OverflowException || e is ArgumentOutOfRangeException)
                    {
                        dt = default;
                        return false;
                    }
                // Other IComparable types, such as strings or decimals, return false and a default
                // DateTime.
                default:
                    dt = default;
                    return false;
            }
        }
    }
}
