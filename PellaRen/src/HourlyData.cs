/*
 * Holds one hourly reading for a unit: day and hour strings, meter, usage and pattern values, and
 * receive status. The last three properties have no Column attribute and stay unset until calling
 * code fills them.
 */
using LanvoRix;

namespace PellaRen;

public class HourlyData
{
    [Column("BASE_DAY")] public string?                BaseDay                { get; set; }
    [Column("BASE_HOUR")] public string?               BaseHour               { get; set; }
    [Column("METER_VALUE")] public double?             MeterValue             { get; set; }
    /// <summary>
    /// The property is named UsedValue but its column is USAGED_VALUE, so a search by either name
    /// alone misses the other.
    /// </summary>
    [Column("USAGED_VALUE")] public double?            UsedValue              { get; set; }
    [Column("PATTERN_VALUE")] public double?           PatternValue           { get; set; }
    [Column("SUY_PK_MAIN")] public string?             SuyPkMain              { get; set; }
    [Column("SUY_PK_RM")] public string?               SuyPkRm                { get; set; }
    [Column("RCV_STTUS")] public DataReceiveStatus     DataReceiveStatus      { get; set; }
    [Column("RCV_STTUS_DETAIL")] public DataReceiveStatusDetail DataReceiveStatusDetail { get; set; }


    /// <summary>
    /// BaseDateTime is nullable, while IsDawn defaults to false and the enum defaults to its zero
    /// value.
    /// </summary>
    public DateTime?            BaseDateTime       { get; set; }
    public bool                 IsDawn             { get; set; }
    public HourlyGumchimStatus  HourlyGumchimStatus { get; set; }
}
