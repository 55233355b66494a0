/*
 * Bundles four status lists for alarm display: meter type, meter information errors, remote unit
 * abnormal state, and remote unit information errors.
 */
namespace PellaRen;

public class CommAlarmStatus
{
    /// <summary>
    /// Each list defaults to an empty sequence, so enumerating an unassigned list yields nothing
    /// rather than failing on null.
    /// </summary>
    public IEnumerable<ItemStatusInfo> MeterTypeStatusList { get; set; } = Enumerable.Empty<ItemStatusInfo>();
    public IEnumerable<ItemStatusInfo> MeterInformationErrorStatusList { get; set; } = Enumerable.Empty<ItemStatusInfo>();
    public IEnumerable<ItemStatusInfo> RmUnitAbnormalStatusList { get; set; } = Enumerable.Empty<ItemStatusInfo>();
    public IEnumerable<ItemStatusInfo> RmUnitInformationErrorStatusList { get; set; } = Enumerable.Empty<ItemStatusInfo>();
}
