/*
 * Sizes an element as a fraction of an ItemsControl's actual width, taking the control as the
 * first bound value and the fraction as the second.
 */
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;

namespace FensaTia
{
    public class ItemsOccupyProportionalSizeConverter : IMultiValueConverter
    {
        public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
        {
            if (values == null || values.Length < 2) return DependencyProperty.UnsetValue;

            if (values[0] is not ItemsControl itemsControl || itemsControl.Items.Count == 0)
                return DependencyProperty.UnsetValue;

            // The fraction must be a boxed double from 0 to 1. An int or an out-of-range value
            // gives UnsetValue.
            if (values[1] is double propVal && propVal >= 0 && propVal <= 1)
            {
                var actualMax = itemsControl.ActualWidth;
                if (actualMax > 2)
                    actualMax -= 2;

                // Example: a width of 202 is trimmed to 200, and a fraction of 0.25 gives 50.
                var itemSize = actualMax * propVal;
                return itemSize <= 1 ? 0 : itemSize;
            }
            return DependencyProperty.UnsetValue;
        }

        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
