using System.ComponentModel.DataAnnotations;

namespace LanvoRix;

/// <summary>
/// 통신 알람 상태 Enum
/// </summary>
public enum CommAlarmType
{
    /// <summary>
    /// 통신율, 수신율에 아무 문제없는 상태
    /// </summary>
    정상 = 0,

    /// <summary>
    /// 통신율 저하(통신사 또는 단말기 문제)
    /// </summary>
    통신율하락 = 1,

    /// <summary>
    /// 수신율 저하(서버의 문제)
    /// </summary>
    수신율하락 = 2,

    /// <summary>
    /// 검침율 저하(미터에서 검침할 수 없는 문제)
    /// </summary>
    검침율하락 = 3
}
