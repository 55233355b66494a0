/*
 * Shows an element only when a bound enum's name matches the parameter text and collapses it
 * otherwise. Null or non-enum input gives UnsetValue, and ConvertBack never sets the source.
 */
using System.Windows;
using System.Windows.Data;

namespace FensaTia;

[ValueConversion(typeof(Enum), typeof(Visibility))]
public class EnumToVisibilityConverter : IValueConverter
{
    public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
    {
        if (value == null || parameter == null ||
            (value.GetType() != typeof(System.Enum) && value.GetType().BaseType != typeof(System.Enum)))
            return DependencyProperty.UnsetValue;

        string arg0 = value.ToString();
        string arg1 = parameter.ToString();
        // Case-insensitive match: a value named Busy with parameter "busy" gives Visible, and any
        // other name gives Collapsed.
        return arg0.Equals(arg1, StringComparison.InvariantCultureIgnoreCase) ? Visibility.Visible : Visibility.Collapsed;
    }

    public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
    {
        return DependencyProperty.UnsetValue;
    }
}
