/*
 * Appends a change mark to a label when a bound flag is true. In single bindings the flag is the
 * value and the label is the parameter; in multi-bindings the flag is at index 0 and the label at
 * index 1. MarkText defaults to "*" and can be set per instance.
 */
using System.Windows;
using System.Windows.Data;
using Binding = System.Windows.Data.Binding;

namespace FensaTia;

/// <summary>
/// 변경시 표시 마크를 보여 주는 Value Converter
/// </summary>
public class IsDirtyToStringConverter : IValueConverter, IMultiValueConverter
{
    public string MarkText { get; set; } = "*";

    public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
    {
        // The as-cast turns null or any non-bool into false. When dirty, label "Title" gives
        // "Title*", and a null parameter gives just the mark.
        if ((value as Nullable<bool>).GetValueOrDefault())
        {
            return (parameter != null ? parameter.ToString() : null) + this.MarkText;
        }
        return parameter == null ? null : parameter.ToString();
    }

    public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
    {
        return Binding.DoNothing;
    }

    public object Convert(object[] values, Type targetType, object parameter, System.Globalization.CultureInfo culture)
    {
        // Needs at least two values, or the index throws. A null label gives only the mark when
        // dirty, and null when clean.
        if ((values[0] as Nullable<bool>).GetValueOrDefault())
        {
            return values[1]?.ToString() + this.MarkText;
        }
        return values[1]?.ToString();
    }

    public object[] ConvertBack(object value, Type[] targetTypes, object parameter, System.Globalization.CultureInfo culture)
    {
        throw new System.NotSupportedException();
    }
}
