/*
 * Extends the hourly report row with four nullable meter status columns that
 * HisHourlyReportAddInfo also carries. It declares no Table attribute of its own.
 */
using LanvoRix;

namespace PellaRen
{
    public class HisHourlyDataAddInfo : HisHourlyReportData
    {
        [Column("METER_STTUS_7")]
        public int? MeterStatus7 { get; set; }
        [Column("METER_STTUS_6")]
        public int? MeterStatus6 { get; set; }
        [Column("METER_STTUS_5")]
        public int? MeterStatus5 { get; set; }
        [Column("METER_STTUS_2")]
        public int? MeterStatus2 { get; set; }
    }
}
