/*
 * Reads the customer number, base day, day-of-week int and nullable usage from the daily report
 * table, a narrower view than HisDailyReportData.
 */
using LanvoRix;

namespace PellaRen;

[Table("WTV01DD_REPORT_DATA_YYYY")]
public class HisDailyReportDataForPattern : BaseModel
{
    //수용가 번호
    [Column("SUY_PK_RM")]
    public string SuyPkRm { get; set; }

    //기준 일(YYYYMMDD)
    [Column("BASE_DAY")]
    public string BaseDay { get; set; }

    //요일
    [Column("WEEK")]
    public int Week { get; set; }

    //사용량
    [Column("USAGED_VALUE")]
    public double? UsagedValue { get; set; }
}
