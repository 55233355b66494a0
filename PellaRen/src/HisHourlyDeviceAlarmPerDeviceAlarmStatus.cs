/*
 * Summary shape on the device-alarm table: one alarm status with a COUNT and a MAX_DT string,
 * without the audit base class that the full row uses.
 */
using LanvoRix;

namespace PellaRen
{
    [Table("WTV01HH_DEVICE_ALARM_YYYYMM")]
    public class HisHourlyDeviceAlarmPerDeviceAlarmStatus
    {
        [Column("DEVICE_ALARM_STTUS")]
        public DeviceAlarmStatus DeviceAlarmStatus { get; set; }
        [Column("COUNT")]
        public int Cnt { get; set; }

        [Column("MAX_DT")]
        public string MaxDt { get; set; } = null!;
    }
}
