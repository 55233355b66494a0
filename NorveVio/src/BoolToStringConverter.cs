using System;
using System.Globalization;
using System.Windows.Data;

namespace NorveVio
{
    /// <summary> true  => the text before "|" in the parameter ("활성|비활성" => "활성")
    ///           false => the text after it ("비활성")
    ///           null or not a bool => ""
    /// </summary>
    [ValueConversion(typeof(bool), typeof(string))]
    public class BoolToStringConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (value is not bool boolValue)
                return "";

            var texts = (parameter as string ?? "").Split('|');

            return boolValue ? texts[0] : (texts.Length > 1 ? texts[1] : "");
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return Binding.DoNothing;
        }
    }
}
