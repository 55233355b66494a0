/*
 * Gives each item of an ItemsControl an equal share of the control's actual width, or of its
 * height when the parameter is true, as a size to bind to. It converts one way only: ConvertBack
 * leaves the source untouched.
 */
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using Binding = System.Windows.Data.Binding;

namespace FensaTia
{
    [ValueConversion(typeof(ItemsControl), typeof(double))]
    public class ItemsOccupyEvenSizeConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (value is ItemsControl itemCtrl && itemCtrl.Items.Count > 0)
            {
                double actualMaxSize = 0;
                // A boolean parameter of true selects the height. Without a boolean
                // parameter the width is used.
                if (parameter != null && parameter is bool _isVertical && _isVertical)
                {
                    actualMaxSize = itemCtrl.ActualHeight;
                }
                else
                {
                    actualMaxSize = itemCtrl.ActualWidth;
                }

                // Example: an ActualWidth of 300 with 4 items gives 75. A share of 1 or less, such
                // as 3 across 4 items giving 0.75, becomes 0.
                var itemSize = actualMaxSize / itemCtrl.Items.Count;
                return itemSize <= 1 ? 0 : itemSize;
            }
            return DependencyProperty.UnsetValue;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return Binding.DoNothing;
        }
    }
}
