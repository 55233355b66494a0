namespace LanvoRix;

/// <summary>
/// 증감률값 중복 연산을 회피하기 위해 사용할 enum
/// (예: +100% 증가, -100% 감소)
/// </summary>
public enum AlarmSettingType
{
    /// <summary>
    /// 제외 = 0 is the only member, so an unset field already reads as 제외.
    /// </summary>
    제외 = 0
}
