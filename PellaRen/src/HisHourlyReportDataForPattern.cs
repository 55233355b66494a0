/*
 * Read shape on the hourly report table that pairs usage per room key with MONTH, WEEK and HOUR
 * integer columns. The full report row does not declare any of these three columns.
 */
using LanvoRix;

namespace PellaRen
{
    [Table("WTV01HH_REPORT_DATA_YYYYMM")]
    public class HisHourlyReportDataForPattern : BaseModel
    {
        // 수용가구방고유번호
        [Column("SUY_PK_RM")]
        public string SuyPkRm { get; set; } = null!;
        [Column("MONTH")]
        public int Month { get; set; }
        [Column("WEEK")]
        public int Week { get; set; }
        [Column("HOUR")]
        public int Hour { get; set; }

        [Column("USAGED_VALUE")]
        public double? UsagedValue { get; set; }
    }
}
