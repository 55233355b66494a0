namespace PellaRen;

/// <summary>
/// 모바일 직검침 최근 매기이력
/// </summary>
public class DirectMeteringRecentHistoryData
{
    /// <summary>
    /// 최근 이력 수치
    /// </summary>
    public string? NotificationMonth { get; set; }
    
    /// <summary>
    /// 누적지침
    /// </summary>
    public double? MeterValue { get; set; }

    /// <summary>
    /// 사용량
    /// </summary>
    public double? UsagedValue { get; set; }
}
