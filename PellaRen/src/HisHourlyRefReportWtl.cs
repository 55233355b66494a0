/*
 * Hourly reference reading per device and meter item at a meter time string. The table name has no
 * date placeholder, and the value comes from the METER_VLU column.
 */
using LanvoRix;

namespace PellaRen
{
    [Table("WTV01HH_REF_REPORT_WTL_DATA")]
    public class HisHourlyRefReportWtl : BaseHis
    {
        [Column("METER_DT")]
        public string MeterDt { get; set; } = null!;
        [Column("DEVICE_ID")]
        public int DeviceId { get; set; }
        
        [Column("METER_ITEM")]
        public int MeterItem { get; set; }
        [Column("METER_VLU")]
        public double? MeterValue { get; set; }
    }
}
