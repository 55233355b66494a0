using System.Globalization;

namespace EldaVio;

public static class DateUtil
{
    /// <summary>
    /// Reads a compact date in the given format, or without one in any of yyyyMM, yyyyMMdd,
    /// yyyyMMddHH and yyyyMMddHHmmss; text that does not match gives null.
    /// </summary>
    public static DateTime? ParseDate(string dateString, string format = null)
    {
        string[] formats = format is null ? ["yyyyMM", "yyyyMMdd", "yyyyMMddHH", "yyyyMMddHHmmss"] : [format];
        return DateTime.TryParseExact(dateString, formats, CultureInfo.InvariantCulture, DateTimeStyles.None, out var date) ? date : null;
    }
}
