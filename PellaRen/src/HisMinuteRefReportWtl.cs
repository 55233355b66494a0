/*
 * Holds one meter reading per device and item with a date string; the reading itself may be null.
 */
using LanvoRix;

namespace PellaRen;

[Table("WTV01MI_REF_REPORT_WTL_DATA_YYYYMM")]
public class HisMinuteRefReportWtl : BaseHis
{
	[Column("METER_DT")] public string? MeterDt { get; set; }
    [Column("DEVICE_ID")] public int DeviceId { get; set; }
    [Column("METER_ITEM")] public int MeterItem { get; set; }
    [Column("METER_VLU")] public double? MeterValue { get; set; }
}
