/*
 * Joins the string values of a multi-binding into one string. When the parameter is a non-empty
 * string, it is passed to AggregatedPrint as the separator.
 */
using LanvoRix;
using System;
using System.Globalization;
using System.Linq;
using System.Windows.Data;

namespace FensaTia
{
    public class MultiStringToSingleConverter : IMultiValueConverter
    {
        public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
        {
            string output = string.Empty;
            if (values == null || values.Length == 0)
            {
                return output;
            }

            // Non-string values, null included, are dropped here, so a number bound next to a name
            // leaves only the name.
            var strItems = values.OfType<string>();
            if (strItems.IsNullOrEmpty())
            { return output; }

            // The result is an empty string when every remaining string is blank.
            if (strItems.All(i => string.IsNullOrWhiteSpace(i)))
                return output;

            var separator = parameter as string;
            if (string.IsNullOrEmpty(separator))
                output = strItems.AggregatedPrint(true);
            else
                output = strItems.AggregatedPrint(true, separator);

            return output;
        }

        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
