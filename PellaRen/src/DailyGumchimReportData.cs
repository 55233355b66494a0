/*
 * Carries one day's report entry: optional timestamp, weekday, a validity flag, nullable meter and
 * used values, and an abnormal-status list that starts empty.
 */
using LanvoRix;

namespace PellaRen
{
    public class DailyGumchimReportData
    {
        public DateTime? BaseDateTime { get; set; }
        public DayOfWeek DayOfWeek { get; set; }
        public bool IsOverValidTime { get; set; }
        public double? MeterValue { get; set; }
        public double? UsedValue { get; set; }
        public IEnumerable<AbnormalUsedType> AbnormalStatusList { get; set; } = new List<AbnormalUsedType>();
    }
}
