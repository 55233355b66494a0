using LanvoRix;

namespace PellaRen;

/// <summary>
/// Alarm per company and day; unlike the customer alarms, the item values here are strings, not
/// nullable doubles.
/// </summary>
[Table("WTV01DD_COMPANY_COMM_ALARM")]
public class HisDailyCompanyCommAlarm : BaseHis
{

    // 기준 일(YYYYMMDD)
    [Column("BASE_DAY")]
    public string BaseDay { get; set; }

    // 수행사 ID
    [Column("COMPANY_ID")]
    public int CompanyId { get; set; }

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
