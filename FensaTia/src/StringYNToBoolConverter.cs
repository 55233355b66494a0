/*
 * Maps a Y/N text value to a bool, and writes a bool back as "Y" or "N".
 */
using System;
using System.Globalization;
using System.Windows.Controls;
using System.Windows.Data;
using Binding = System.Windows.Data.Binding;

namespace FensaTia
{
    /// <summary> "Y" => true
    ///           "N" => false
    ///           true => "Y"
    ///           false => "N"
    /// </summary>
    [ValueConversion(typeof(String), typeof(bool))]
    public class StringYNToBoolConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            var retVal = false;
            
            if(value is string strValue && string.IsNullOrWhiteSpace(strValue) == false)
            {
                // Trimming and upper-casing make " y " read as true. Any value other than Y gives
                // false, and so do null and blank input.
                strValue = strValue.Trim().ToUpper();
                if (strValue == "Y")
                    retVal = true;
                else if(strValue == "N")
                    retVal = false;
                else 
                    retVal = false;
            }
            
            return retVal;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // A non-bool value returns DoNothing, so the source string keeps its current value.
            if(value is not bool boolValue)
                return Binding.DoNothing;
            
            if(boolValue == false)
                return "N";
            else 
                return "Y";
        }
    }
}
