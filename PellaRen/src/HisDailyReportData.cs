using LanvoRix;

namespace PellaRen;

/// <summary>
/// Per-customer daily row: the original meter and usage values are kept beside the values that are
/// finally used. The type of the usage value is recorded, and the five counters are shared with the
/// grouped types.
/// </summary>
[Table("WTV01DD_REPORT_DATA_YYYY")]
//DB 시스템 수용가별 검침 결과 이력
public class HisDailyReportData : BaseHis
{
    //기준 월(YYYYMM)
    [Column("BASE_MONTH")]
    public string BaseMonth { get; set; }

    //기준 일(YYYYMMDD)
    [Column("BASE_DAY")]
    public string BaseDay { get; set; }

    // 검침 기준 시(HH)
    [Column("METER_BASE_HOUR")]
    public string MeterBaseHour { get; set; }

    // 수신 기준 시(HH)
    [Column("RCV_BASE_HOUR")]
    public string RcvBaseHour { get; set; }

    //수용가 번호
    [Column("SUY_PK_RM")]
    public string SuyPkRm { get; set; }

    //안드로이드 key
    [Column("COMM_KEY")]
    public string CommKey { get; set; }

    //원본 검침치
    [Column("ORG_METER_VALUE")]
    public double? OrgMeterValue { get; set; }

    //원본 사용량
    [Column("ORG_USAGED_VALUE")]
    public double? OrgUsagedValue { get; set; }

    //검침치
    [Column("METER_VALUE")]
    public double? MeterValue { get; set; }

    //사용량
    [Column("USAGED_VALUE")]
    public double? UsagedValue { get; set; }

    //사용량 타입
    [Column("USAGED_VALUE_TYPE")]
    public LanvoRix.UsagedValueType UsagedValueType { get; set; }

    //최근 수신일시
    [Column("LAST_RCV_DT")]
    public string LastRcvDt { get; set; }

    //최근 검침일시
    [Column("LAST_METER_DT")]
    public string LastMeterDt { get; set; }

    //전체 장비수
    [Column("TOTAL_DATA_COUNT")]
    public int TotalDataCount { get; set; }

    //현재 체크 장비 수
    [Column("DATA_COUNT")]
    public int DataCount { get; set; }

    //무효 장비 수
    [Column("INVALID_DATA_COUNT")]
    public int InvalidDataCount { get; set; }

    //전체 검침 수용가 수
    [Column("TOTAL_COMM_COUNT")]
    public int TotalCommCount { get; set; }

    //검침 성공한 수용가
    [Column("COMM_COUNT")]
    public int CommCount { get; set; }
}
