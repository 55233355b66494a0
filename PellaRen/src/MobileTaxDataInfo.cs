namespace PellaRen;

/// <summary>
/// Billing reading at a notification time. It has the same shape as MobileAlarmAlertInfo but is a
/// separate type.
/// </summary>
public class MobileTaxDataInfo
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
