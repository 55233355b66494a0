/*
 * Turns a bound DateTime into display text, choosing the pattern from a DateTimeType passed as
 * ConverterParameter. Dates at or before the Unix epoch show a dash placeholder. Strings pass
 * through unchanged, and any other value falls back to its own ToString. ConvertBack throws
 * NotSupportedException, so only the source-to-target direction produces a result.
 */
using System.Windows.Data;
using LanvoRix;

namespace FensaTia;

/// <summary>
/// 일자 데이터를 문자 데이터로 변환하는 Binding Converter 클래스입니다. <br/>
/// 일반적으로 주로 쓰이는 항목에 대해 ConverterParameter에 따라 대해 자동서식변환을 지원합니다.
/// </summary>
[ValueConversion(typeof(DateTime), typeof(string))]
public class DateTimeToStringConverter : IValueConverter
{
    public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
    {
        // Starts as null, and a null input still returns null through the last branch.
        string returnValue = null;

        // A boxed nullable DateTime arrives either as a DateTime or as null, so nullable sources
        // land here or on the null path.
        if (value is DateTime)
        {
            DateTime dateValue = (DateTime)value;

            // Comparison uses ticks and ignores Kind, so DateTime.MinValue (the default value) and
            // the epoch instant itself both give "-----".
            if (dateValue <= DateTime.UnixEpoch)
            {
                returnValue = "-----";
            }
            // 주요한 데이터 변환 값 사용
            else if (parameter is DateTimeType)
            {
                // The parameter must be an actual DateTimeType instance, for example through
                // x:Static. A plain string from XAML fails the check and takes the parameterless
                // ToString branch.
                switch ((DateTimeType)parameter)
                {
                    // Patterns here use the thread's current culture, not the culture argument, so
                    // the parameterless form and culture-sensitive parts vary by machine.
                    case DateTimeType.DATE: returnValue = dateValue.ToString(); break;
                    case DateTimeType.DATE_YMD: returnValue = dateValue.ToString("yyyy-MM-dd"); break;
                    case DateTimeType.DATE_Y: returnValue = dateValue.ToString("yyyy"); break;
                    case DateTimeType.DATE_Y_Kor: returnValue = dateValue.ToString("yyyy년"); break;
                    case DateTimeType.DATE_M: returnValue = dateValue.ToString("MM"); break;
                    case DateTimeType.DATE_M_Kor: returnValue = dateValue.ToString("MM월"); break;
                    case DateTimeType.DATE_D: returnValue = dateValue.ToString("dd"); break;
                    case DateTimeType.DATE_D_Kor: returnValue = dateValue.ToString("dd일"); break;
                    case DateTimeType.DATE_YM: returnValue = dateValue.ToString("yyyy-MM"); break;
                    case DateTimeType.DATE_YM2: returnValue = dateValue.ToString("yyyyMM"); break;
                    case DateTimeType.DATE_YM_Kor: returnValue = dateValue.ToString("yyyy년MM월"); break;
                    case DateTimeType.DATE_YMD2: returnValue = dateValue.ToString("yyyyMMdd"); break;
                    case DateTimeType.DATE_YMD_Kor: returnValue = dateValue.ToString("yyyy년MM월dd일"); break;
                    // HH is the 24-hour clock, so 14:07:09 gives "14:07:09". The milliseconds
                    // variant below would append, for example, ".250".
                    case DateTimeType.TIME_HMS: returnValue = dateValue.ToString("HH:mm:ss"); break;
                    case DateTimeType.TIME_H: returnValue = dateValue.ToString("HH"); break;
                    case DateTimeType.TIME_H_Kor: returnValue = dateValue.ToString("HH시"); break;
                    case DateTimeType.TIME_HM: returnValue = $"{dateValue:HH:mm}"; break;
                    case DateTimeType.TIME_HM_Kor: returnValue = dateValue.ToString("HH시mm분"); break;
                    case DateTimeType.TIME_HMS_Kor: returnValue = dateValue.ToString("HH시mm분ss초"); break;
                    case DateTimeType.TIME_HMSF: returnValue = dateValue.ToString("HH:mm:ss.fff"); break;
                    // tt hh uses the 12-hour clock with the culture's AM/PM designator, so 14:07
                    // gives the afternoon designator, a space and "02:07". Under a culture with
                    // empty designators, the text starts with a space.
                    case DateTimeType.TIME_AMPM: returnValue = $"{dateValue:tt hh:mm}"; break;

                    case DateTimeType.DATE_TIME_YMDHMS: returnValue = dateValue.ToString("yyyy-MM-dd HH:mm:ss"); break;
                    case DateTimeType.DATE_TIME_YMDH: returnValue = dateValue.ToString("yyyy-MM-dd HH"); break;
                    case DateTimeType.DATE_TIME_YMDH2: returnValue = dateValue.ToString("yyyyMMddHH"); break;
                    case DateTimeType.DATE_TIME_YMDH_Kor: returnValue = dateValue.ToString("yyyy년MM월dd일HH시"); break;
                    case DateTimeType.DATE_TIME_YMDHM: returnValue = dateValue.ToString("yyyy-MM-dd HH:mm"); break;
                    case DateTimeType.DATE_TIME_YMDHM2: returnValue = dateValue.ToString("yyyyMMddHHmm"); break;
                    case DateTimeType.DATE_TIME_YMDHM_Kor: returnValue = dateValue.ToString("yyyy년MM월dd일HH시mm분"); break;
                    case DateTimeType.DATE_TIME_YMDHMS2: returnValue = dateValue.ToString("yyyyMMddHHmmss"); break;
                    case DateTimeType.DATE_TIME_YMDHMS_Kor: returnValue = dateValue.ToString("yyyy년MM월dd일HH시mm분ss초"); break;
                    case DateTimeType.DATE_TIME_YMDHMSF: returnValue = dateValue.ToString("yyyy-MM-dd HH:mm:ss.fff"); break;
                    case DateTimeType.DATE_TIME_YMDHMSF2: returnValue = dateValue.ToString("yyyyMMddHHmmssfff"); break;
                    // Yields only the designator, which is empty in cultures that define none.
                    case DateTimeType.AMPM: returnValue = $"{dateValue:tt}"; break;

                    // Enum values not listed above get the full date and time down to seconds.
                    default: returnValue = dateValue.ToString("yyyy-MM-dd HH:mm:ss"); break;
                }
            }
            else
            {
                returnValue = dateValue.ToString();
            }
        }
        else if (value is string strValue)
        {
            returnValue = strValue; // 문자열이면 원래 값을 그대로 반환
        }
        else
        {
            // Non-string, non-DateTime values such as a DateTimeOffset use their own ToString and
            // skip the epoch placeholder. Null stays null.
            returnValue = value?.ToString(); // 문자열로 변환하여 반환
        }

        return returnValue;
    }

    public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
    {
        throw new NotSupportedException();
    }
}
