using System;
using System.Globalization;
using System.Windows.Data;

namespace NorveVio
{
    /// <summary> an item => a one-item array of its type (a screen that holds one item hands it to a command that
    ///                      takes a list of rows, e.g. the one customer of a 360-view tab)
    ///           null => null
    /// </summary>
    public class ItemToListConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (value is null)
                return null;

            var items = Array.CreateInstance(value.GetType(), 1);
            items.SetValue(value, 0);
            return items;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return Binding.DoNothing;
        }
    }
}
