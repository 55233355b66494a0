using LanvoRix;

namespace PellaRen;

/// <summary>
/// One row per customer and day for a communication alarm; ContinueCnt counts consecutive
/// occurrences, and StartDay keeps the day the run began.
/// </summary>
[Table("WTV01DD_COMM_OVER_ALARM_DATA_YYYY")]
public class HisDailyCommOverAlarm : BaseHis
{
    // 기준 일(YYYYMMDD)
    [Column("BASE_DAY")]
    public string BaseDay { get; set; }

    // 수용가 번호
    [Column("SUY_PK_RM")]
    public string SuyPkRm { get; set; }

    // 통신 경보 타입(COMM_ALARM_TYPE)
    [Column("COMM_OVER_ALARM_TYPE")]
    public LanvoRix.CommOverAlarmType CommOverAlarmType { get; set; }

    // 통신 경보 내용
    [Column("COMM_OVER_ALARM_MSG")]
    public string CommOverAlarmMsg { get; set; }

    // 연속 발생 횟수
    [Column("CONTINUE_CNT")]
    public int ContinueCnt { get; set; }

    // 1차 발생 일시
    [Column("START_DAY")]
    public string StartDay { get; set; }

    // 항목값1
    [Column("ITEM_VALUE1")]
    public double? ItemValue1 { get; set; }

    // 항목값2
    [Column("ITEM_VALUE2")]
    public double? ItemValue2 { get; set; }

    // 항목값3
    [Column("ITEM_VALUE3")]
    public double? ItemValue3 { get; set; }
}
