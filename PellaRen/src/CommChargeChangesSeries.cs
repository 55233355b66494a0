/*
 * One point in a communication charge series: base time, quarter type, charge, and per-ISP remote
 * unit counts.
 */
using LanvoRix;

namespace PellaRen;

public class CommChargeChangesSeries
{
    public DateTime BaseDateTime { get; set; }
    public QuarterType QuarterType { get; set; }
    public int CommCharge { get; set; }
    public List<ItemStatusInfo> IspCommTypeRmCountList { get; set; } = new List<ItemStatusInfo>();
}
