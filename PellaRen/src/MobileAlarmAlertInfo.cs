namespace PellaRen;

/// <summary>
/// 알림정보
/// </summary>
public class MobileAlarmAlertInfo
{
    /// <summary>
    /// 알림일시
    /// </summary>
    public DateTime? NotificationDateTime { get; set; }

    /// <summary>
    /// 누적지침
    /// </summary>
    public double? TaxMeterValue { get; set; }

    /// <summary>
    /// 사용량
    /// </summary>
    public double? TaxUsagedValue { get; set; }
}
