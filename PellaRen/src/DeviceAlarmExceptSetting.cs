/*
 * Maps one WTIDEVICE_ALARM_EXCEPT_SETTING_TB row, which pairs a target key with a device alarm
 * status and a reason text.
 */
using LanvoRix;

namespace PellaRen
{
    #region 장비 경보 제외 설정
    [Table("WTIDEVICE_ALARM_EXCEPT_SETTING_TB")]
    public class DeviceAlarmExceptSetting : BaseDml
    {
        /// <summary>
        /// Same SUY_PK_MAIN target key column that the complaint board and meter map models use.
        /// </summary>
        [Column("SUY_PK_MAIN")]
        public string SuyPkMain { get; set; }

        [Column("DEVICE_ALARM_STTUS")]
        public DeviceAlarmStatus DeviceAlarmStatus { get; set; }

        // AS제외 사유
        [Column("REASON")]
        public string Reason { get; set; }
    }

    #endregion
}
