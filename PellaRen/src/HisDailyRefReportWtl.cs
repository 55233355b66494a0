using LanvoRix;

namespace PellaRen;

/// <summary>
/// Reference readings per device and meter item at each METER_DT; the value may be null.
/// </summary>
[Table("WTV01DD_REF_REPORT_WTL_DATA")]
public class HisDailyRefReportWtl : BaseHis
{
    // 검침 일시 1 (LP (30분 간격))
    [Column("METER_DT")]
    public string MeterDt { get; set; }

    // ID
    [Column("DEVICE_ID")]
    public int DeviceId { get; set; }

    // 미터 항목
    [Column("METER_ITEM")]
    public int MeterItem { get; set; }

    // 검침치
    [Column("METER_VLU")]
    public double? MeterValue { get; set; }
}
