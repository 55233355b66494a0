/*
 * Reads only the customer number and nullable usage from the daily report table.
 */
using LanvoRix;

namespace PellaRen;

[Table("WTV01DD_REPORT_DATA_YYYY")]
public class HisDailyReportDataForAbnormal : BaseModel
{
    //수용가 번호
    [Column("SUY_PK_RM")]
    public string SuyPkRm { get; set; }

    //사용량
    [Column("USAGED_VALUE")]
    public double? UsagedValue { get; set; }
}
