/*
 * Holds a count and a rate, both total and remaining, for one item; the counts start at 0, the
 * rates at 0.0, and the class has no table mapping.
 */
using LanvoRix;

namespace PellaRen.Model.NoneDB;

public class MeterRemainingDurabilityInfo
{
    public ItemType ItemType { get; set; }
    public int ItemId { get; set; }
    public string ItemCode { get; set; }
    public string ItemName { get; set; }
    public int TotalCount { get; set; } = 0;
    public double TotalRate { get; set; } = 0.0;
    public int RemainingDurabilityCount { get; set; } = 0;
    public double RemainingDurabilityRate { get; set; } = 0.0;
}
