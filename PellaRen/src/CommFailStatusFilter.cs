/*
 * Holds only the remote unit alarm filter states, which default to empty.
 */
namespace PellaRen;

public class CommFailStatusFilter
{
    public IEnumerable<FilterStatusInfo> RmUnitStatusAlarm { get; set; } = Enumerable.Empty<FilterStatusInfo>();
}
