using LanvoRix;

namespace PellaRen;

/// <summary>
/// Device alarm per customer and day; the item values are strings, and the setting and result names
/// are stored alongside the status enum.
/// </summary>
[Table("WTV01DD_DEVICE_ALARM_YYYY")]
public class HisDailyDeviceAlarmInfo : BaseHis
{
    // 기준 일(YYYYMMDD)
    [Column("BASE_DAY")]
    public string BaseDay { get; set; }

    // 수용가 번호
    [Column("SUY_PK_RM")]
    public string SuyPkRm { get; set; }

    // 장치 경보 상태
    [Column("DEVICE_ALARM_STTUS")]
    public LanvoRix.DeviceAlarmStatus DeviceAlarmStatus { get; set; }

    // 연속 발생 회수
    [Column("CONTINUE_CNT")]
    public int ContinueCnt { get; set; }

    // 1차 발생 일시
    [Column("START_DAY")]
    public string StartDay { get; set; }

    // 항목값1
    [Column("ITEM_VALUE1")]
    public string ItemValue1 { get; set; }

    // 항목값2
    [Column("ITEM_VALUE2")]
    public string ItemValue2 { get; set; }

    // 항목값3
    [Column("ITEM_VALUE3")]
    public string ItemValue3 { get; set; }

    // 장치 경보 설정 명칭
    [Column("DEVICE_ALARM_SETTING_MSG")]
    public string DeviceAlarmSettingMsg { get; set; }

    // 장치 경보 결과 명칭
    [Column("DEVICE_ALARM_RESULT_MSG")]
    public string DeviceAlarmResultMsg { get; set; }
}
