/*
 * Hourly device-alarm row per room key, holding the alarm status, its repeat count, three string
 * slots, and setting and result messages.
 */
using LanvoRix;

namespace PellaRen
{
    [Table("WTV01HH_DEVICE_ALARM_YYYYMM")]
    public class HisHourlyDeviceAlarmInfo : BaseHis
    {
        [Column("BASE_DAY")]
        public string BaseDay { get; set; } = null!;
        [Column("BASE_HOUR")]
        public string BaseHour { get; set; } = null!;
        // 수용가구방고유번호
        [Column("SUY_PK_RM")]
        public string SuyPkRm { get; set; } = null!;

        /// <summary>
        /// HisHourlyReportAddInfo.ToHisHourlyDeviceAlarmInfo leaves this status and ContinueCnt at
        /// their defaults and fills only the time, key and audit fields.
        /// </summary>
        [Column("DEVICE_ALARM_STTUS")]
        public DeviceAlarmStatus DeviceAlarmStatus { get; set; }
        [Column("CONTINUE_CNT")]
        // 상태 유지 건수
        public int ContinueCnt { get; set; }
        [Column("ITEM_VALUE1")]
        public string?  ItemValue1 { get; set; }
        [Column("ITEM_VALUE2")]
        public string? ItemValue2{ get; set; }
        [Column("ITEM_VALUE3")]
        public string? ItemValue3{ get; set; }
        [Column("DEVICE_ALARM_SETTING_MSG")]
        public string? DeviceAlarmSettingMsg { get; set; }
        [Column("DEVICE_ALARM_RESULT_MSG")]
        public string? DeviceAlarmResultMsg { get; set; }
    }
}
