/*
 * Second read shape on the hourly report table. It gives usage per room key with day and hour
 * joined in one BASE_DAY_HOUR string instead of separate integer columns.
 */
using LanvoRix;

namespace PellaRen
{
    [Table("WTV01HH_REPORT_DATA_YYYYMM")]
    public class HisHourlyReportDataForPatternV1 : BaseModel
    {
        // 수용가구방고유번호
        [Column("SUY_PK_RM")]
        public string SuyPkRm { get; set; } = null!;
        [Column("BASE_DAY_HOUR")]
        public string BaseDayHour { get; set; } = null!;
   

        [Column("USAGED_VALUE")]
        public double? UsagedValue { get; set; }
    }
}
