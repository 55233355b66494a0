/*
 * Pairs remote unit alarm filter states with communication failure alarm records; both default to
 * empty sequences.
 */
namespace PellaRen;

public class CommFailStatus
{
    public IEnumerable<FilterStatusInfo> RmUnitStatusAlarm { get; set; } = Enumerable.Empty<FilterStatusInfo>();
    public IEnumerable<HisDailyCommStatusAlarmExtension> CommFailStatusData { get; set; } = Enumerable.Empty<HisDailyCommStatusAlarmExtension>();
}
