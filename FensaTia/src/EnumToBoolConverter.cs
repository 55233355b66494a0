/*
 * Binds an enum property to a boolean state such as a radio button's check state. Convert is true
 * when the value's name equals the parameter text, optionally inverted by IsInverted. ConvertBack
 * writes the enum member named by the parameter.
 */
using System.Windows.Data;
using System.Windows;

namespace FensaTia;

[ValueConversion(typeof(Enum), typeof(bool))]
public class EnumToBoolConverter : IValueConverter
{
    public bool IsInverted { get; set; }

    public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
    {
        // Every enum type has System.Enum as its base type, so this check accepts all enums and
        // returns UnsetValue for anything else.
        if (value == null || parameter == null ||
            (value.GetType() != typeof(System.Enum) && value.GetType().BaseType != typeof(System.Enum)))
            return DependencyProperty.UnsetValue;

        string arg0 = value.ToString();
        string arg1 = parameter.ToString();
        // Names compare case-insensitively, so a value named Red with parameter "red" gives true,
        // or false when IsInverted is set.
        bool result = arg0.Equals(arg1, StringComparison.InvariantCultureIgnoreCase);
        return IsInverted ? !result : result;
    }

    public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
    {
        if (value == null || parameter == null)
            return DependencyProperty.UnsetValue;

        bool flag;
        if (!(value is bool))
            return DependencyProperty.UnsetValue;

        flag = (bool)value;
        if (parameter == null)
            return DependencyProperty.UnsetValue;

        string arg1 = parameter.ToString();

        // Only the effective checked state writes back: true without inversion, or false with it.
        // Otherwise UnsetValue leaves the source unchanged. Enum.Parse throws if the parameter
        // names no member of targetType.
        if (flag && !IsInverted || !flag && IsInverted)
        {
            return Enum.Parse(targetType, arg1);
        }

        return DependencyProperty.UnsetValue;
    }
}
