/*
 * Formats a bound number string through Util.FormatBySuyonggaNumber in both directions, using the
 * ServerCode given as the converter parameter.
 */
using LanvoRix;
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;

namespace FensaTia
{
    /// <summary>
    /// 서버 타입에 해당하는 대상자 번호를 수용가번호 형식으로 처리해준다.
    /// </summary>
    [ValueConversion(typeof(String), typeof(String))]
    public class SuyonggaNumberConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Non-string values, null included, give UnsetValue.
            if (value is not string)
            {
                return DependencyProperty.UnsetValue;
            }

            var str = value as string;
            if (str != null && parameter is ServerCode type)
            {
                return Util.FormatBySuyonggaNumber(str, type);
            }

            // Without a ServerCode parameter, the string is shown unformatted.
            return value;
        }
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (value is not string)
            {
                return DependencyProperty.UnsetValue;
            }

            var str = value as string;
            // ConvertBack applies the same formatting as Convert rather than undoing it. It
            // returns UnsetValue when no ServerCode is given, so the source keeps its value.
            if (str != null && parameter is ServerCode type)
            {
                var output = Util.FormatBySuyonggaNumber(str, type);
                Console.WriteLine(output ?? "");
                return output;
            }
            return DependencyProperty.UnsetValue;
        }
    }
}
