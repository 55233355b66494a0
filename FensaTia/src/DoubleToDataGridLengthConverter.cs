/*
 * Converts a bound number into a DataGridLength for column sizing. It uses star units unless the
 * parameter supplies a unit type, and it leaves the source untouched when converting back.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using Binding = System.Windows.Data.Binding;

namespace FensaTia;

[ValueConversion(typeof(double), typeof(DataGridLength))]
public class DoubleToDataGridLengthConverter : IValueConverter
{
    public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
    {
        // The as-cast accepts only a boxed double, so an int or a string also yields UnsetValue
        // and the binding falls back to its fallback or default.
        double? dvalue = value as double?;

        if (dvalue == null)
        {
            return DependencyProperty.UnsetValue; // Binding Operation Fail
        }

        // 파라미터가 없는 경우
        DataGridLengthUnitType unitType = DataGridLengthUnitType.Star;

        // Needs a DataGridLengthUnitType instance. A string such as "Pixel" is ignored and Star
        // stays, so 2.0 becomes 2*.
        if (parameter != null && parameter is DataGridLengthUnitType)
        {
            unitType = (DataGridLengthUnitType)parameter;
        }

        return new DataGridLength((double)dvalue, unitType);
    }

    public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
    {
        return Binding.DoNothing;
    }

}
