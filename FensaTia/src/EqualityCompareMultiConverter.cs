/*
 * Reports whether bound values are equal in pairs. Two values compare index 0 with index 1, and
 * four values also require index 2 to equal index 3. Any other count yields UnsetValue, and
 * ConvertBack throws NotSupportedException.
 */
using System.Windows.Data;
using System.Windows;

namespace FensaTia;

public class EqualityCompareMultiConverter : IMultiValueConverter
{
    // 기본 Compare
    public object Convert(object[] values, Type targetType, object parameter, System.Globalization.CultureInfo culture)
    {
        int count = values.Length;
        if (count != 2 && count != 4)
            return DependencyProperty.UnsetValue;

        object obj0 = values[0];
        object obj1 = values[1];
        object obj2 = null;
        object obj3 = null;

        bool compare01 = false;
        bool compare23 = true;

        // Null rule: if all values are null the result is true, and any mix of null and non-null
        // is false before Equals is ever called.
        if (count == 2)
        {
            if (obj0 == null && obj1 == null)
                return true;
            else if (obj0 != null && obj1 != null)
                compare01 = obj0.Equals(obj1);
            else
                return false;
        }
        else
        {
            obj2 = values[2];
            obj3 = values[3];

            // The null check spans all four values, so a null first pair next to an equal non-null
            // second pair still returns false.
            if (obj0 == null && obj1 == null && obj2 == null && obj3 == null)
                return true;
            else if (obj0 != null && obj1 != null && obj2 != null && obj3 != null)
            {
                // Equals on boxed values is type-sensitive, so an int 1 and a long 1 compare as
                // false.
                compare01 = obj0.Equals(obj1);
                compare23 = obj2.Equals(obj3);
            }
            else
                return false;
        }

        // compare23 starts true, so in the two-value case only the first pair decides.
        return compare01 && compare23;
    }

    public object[] ConvertBack(object value, Type[] targetTypes, object parameter, System.Globalization.CultureInfo culture)
    {
        throw new NotSupportedException();
    }
}
