using LanvoRix;

namespace PellaRen;

/// <summary>
/// Same report table as HisDailyReportData, but only the date keys and the five counters, for
/// reading daily totals without customer columns.
/// </summary>
[Table("WTV01DD_REPORT_DATA_YYYY")]
public class HisDailyCommStatus : BaseModel
{
    //기준 월(YYYYMM)
    [Column("BASE_MONTH")]
    public string BaseMonth { get; set; }

    //기준 일(YYYYMMDD)
    [Column("BASE_DAY")]
    public string BaseDay { get; set; }

    //전체 장비 수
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
