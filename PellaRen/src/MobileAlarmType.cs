namespace PellaRen;

/// <summary>
/// 밸브 상태 모바일용 객체
/// </summary>
public class MobileAlarmType
{
    /// <summary>
    /// 상태명
    /// </summary>
    public string? AlarmName { get; set; }

    /// <summary>
    /// 상태 확인 일시
    /// </summary>
    public DateTime? AlarmDateTime { get; set;}

    /// <summary>
    /// 상태 확인 내용
    /// </summary>
    public string? Message { get; set; }
}
