using LanvoRix;

namespace PellaRen;

/// <summary>
/// Alarm keyed by day, ISP type and communication type; ContinueCnt and StartDay track how long the
/// alarm has run.
/// </summary>
[Table("WTV01DD_ISP_COMM_TYPE_COMM_ALARM")]
public class HisDailyIspCommTypeCommAlarm : BaseHis
{
    // 기준 일(YYYYMMDD)
    [Column("BASE_DAY")]
    public string BaseDay { get; set; }

    // ISP 타입(ISP_TYPE)
    [Column("ISP_TYPE")]
    public LanvoRix.IspType IspType { get; set; }

    // 통신 타입(COMM_TYPE)
    [Column("COMM_TYPE")]
    public LanvoRix.CommType CommType { get; set; }

    // 통신 경보 타입(COMM_ALARM_TYPE)
    [Column("COMM_ALARM_TYPE")]
    public LanvoRix.CommAlarmType CommAlarmType { get; set; }

    // 연속 발생 회수
    [Column("CONTINUE_CNT")]
    public int ContinueCnt { get; set; }

    // 1차 발생 일시
    [Column("START_DAY")]
    public string StartDay { get; set; }

    // 항목값1
    [Column("ITEM_VALUE1")]
    public string ItemValue1 { get; set; }

    // 항목값2
    [Column("ITEM_VALUE2")]
    public string ItemValue2 { get; set; }

    // 항목값3
    [Column("ITEM_VALUE3")]
    public string ItemValue3 { get; set; }

    // 비고
    [Column("NOTE")]
    public string Note { get; set; }
}
