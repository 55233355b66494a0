/*
 * Summary shape on the add-info table: a device-alarm status with its COUNT, and no audit base
 * class.
 */
using LanvoRix;

namespace PellaRen
{
    [Table("WTV01HH_REPORT_ADDINFO_YYYYMM")]
    public class HisHourlyReportAddInfoPerDeviceAlarmStatus
    {
        [Column("DEVICE_ALARM_STTUS")]
        public DeviceAlarmStatus DeviceAlarmStatus { get; set; }
        [Column("COUNT")]
        public int Cnt { get; set; }

        
    }
}
