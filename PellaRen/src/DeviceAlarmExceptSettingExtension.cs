using LanvoRix;

namespace PellaRen
{
    #region 장비 경보 제외 설정 확장

    /// <summary>
    /// WTIDEVICE_ALARM_EXCEPT_SETTING_TB를 사용하는 장비 경보 제외 설정 확장 모델(관련 정보를 포함)
    /// </summary>
    /// <remarks>DeviceAlarmExceptSetting를 상속받아 사용</remarks>
    [Table("WTIDEVICE_ALARM_EXCEPT_SETTING_TB")]
    public class DeviceAlarmExceptSettingExtension : DeviceAlarmExceptSetting
    {

        #region extension - target info

        /// <summary>
        /// 장비 추가 정보(장소, 맵 핀(핀 종류, 핀 번호(인덱스)), 장비 상태 등의 정보)
        /// </summary>
        public TargetInfo TargetInfo { get; set; } = null;
        #endregion

    }
    #endregion
}
