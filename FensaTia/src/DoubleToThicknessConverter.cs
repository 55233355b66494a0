/*
 * Turns a bound number into a Thickness that applies the number to one side or to all sides,
 * depending on the parameter text. The reverse direction is a no-op.
 */
using System.Windows;
using System.Windows.Data;
using Binding = System.Windows.Data.Binding;

namespace FensaTia;

[ValueConversion(typeof(double), typeof(Thickness))]
public class DoubleToThicknessConverter : IValueConverter
{
    public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
    {
        // Any non-double value, including null or a boxed int, gives an all-zero thickness.
        double? dvalue = value as double?;

        if (dvalue == null)
        {
            return new Thickness();
        }

        // Matching is case-sensitive on the parameter's text. "Left", any other text or null place
        // the value on the left side. For example, 8 with "Top" gives 0,8,0,0, and with "All"
        // gives 8 on every side.
        switch (parameter?.ToString())
        {
            case "Top": return new Thickness(0, (double)dvalue, 0, 0);
            case "Right": return new Thickness(0, 0, System.Convert.ToDouble(dvalue), 0);
            case "Bottom": return new Thickness(0, 0, 0, System.Convert.ToDouble(dvalue));
            case "All": return new Thickness(System.Convert.ToDouble(dvalue));

            default: return new Thickness(System.Convert.ToDouble(dvalue), 0, 0, 0);
        }
    }

    public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
    {
        return Binding.DoNothing;
    }

}
