/*
 * DateTime helpers for day ranges, month and day boundaries, replacing the time, interval overlap
 * and counting weekdays, plus an exact-format string parser.
 */
using System.ComponentModel.DataAnnotations;

namespace LanvoRix;

public static partial class UtilExtensions
{

    /// <summary>
    /// Lazily yields self and then each following day at the same time of day, until untilDate is
    /// passed. An earlier untilDate yields nothing, and if self's time of day is later than
    /// untilDate's, the final calendar day is skipped.
    /// </summary>
    public static IEnumerable<DateTime> BetweenDates(this DateTime self, DateTime untilDate)
    {
        DateTime current = self;
        while (current <= untilDate)
        {
            yield return current;
            current = current.AddDays(1);
        }
    }
    public static bool IsSameMonth(this DateTime self, DateTime other) => self.Year == other.Year && self.Month == other.Month;
    /// <summary>
    /// Keeps the time of day. ToLastDayOfMonth adds a month to the first day and steps back one
    /// day, so month lengths and leap years come out right.
    /// </summary>
    public static DateTime ToFirstDayOfMonth(this DateTime self) => self.AddDays(-self.Day + 1);
    public static DateTime ToLastDayOfMonth(this DateTime self) => self.ToFirstDayOfMonth().AddMonths(1).AddDays(-1);
    /// <summary>
    /// StartOfDay and EndOfDay build new values without a Kind, so the result is Unspecified even
    /// for UTC or local input. ChangeTime, by contrast, keeps self.Kind.
    /// </summary>
    public static DateTime StartOfDay(this DateTime self) => new(self.Year, self.Month, self.Day);
    public static DateTime EndOfDay(this DateTime self) => new(self.Year, self.Month, self.Day, 23, 59, 59, 999);
    public static bool IsToday(this DateTime self) => self.Date == DateTime.Today;
    public static DateTime? TryParseExtractWithFormat(this string self, string format)
    {
        if (self == null || format == null)
            return null;

        // The null format provider means the current culture. Unlike ToDateTime, the input is
        // neither trimmed nor upper-cased.
        if (DateTime.TryParseExact(self, format, null, System.Globalization.DateTimeStyles.None, out DateTime result))
        {
            return result;
        }
        else
        {
            return null;
        }
    }
    public static DateTime ChangeTime(this DateTime self, int hours, int minutes, int seconds, int milliseconds) =>
        new(self.Year, self.Month, self.Day, hours, minutes, seconds, milliseconds, self.Kind);
    public static bool Intersects(this DateTime self, TimeSpan timeSpan, DateTime otherStartDateTime, TimeSpan otherTimeSpan)
    {
        var startDateTime = self.Add(timeSpan);
        var otherEndDateTime = otherStartDateTime.Add(otherTimeSpan);

        // Compares [self, self+timeSpan) with [otherStart, otherStart+otherTimeSpan); self's end
        // is held in startDateTime. The result is true when self starts inside the other interval,
        // when self's end falls after the other's start and no later than its end, or when self
        // fully covers it.
        return self >= otherStartDateTime && self < otherEndDateTime
               || startDateTime > otherStartDateTime && startDateTime <= otherEndDateTime
               || self < otherStartDateTime && startDateTime >= otherEndDateTime;
    }

    public static int GetWeekdayOccurrence(DateTime date, DayOfWeek dayOfWeek)
    {
        int occurrence = 0;

        // Walks from the first of the month up to date, inclusive. For example, when date is the
        // third Monday of its month and dayOfWeek is Monday, the result is 3.
        for (DateTime d = new DateTime(date.Year, date.Month, 1); d <= date; d = d.AddDays(1))
        {
            if (d.DayOfWeek == dayOfWeek)
                occurrence++;
        }

        return occurrence;
    }

}
