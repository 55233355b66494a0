namespace PellaRen;

/// <summary>
/// System-wide hourly rates and their change from the previous day.
/// </summary>
public class CommunicationStatisticsHourly
{
    /// <summary>
    /// 날짜 추이 기준일시
    /// </summary>
    public DateTime BaseDateTime { get; set; }
    /// <summary>
    /// 전일 대비 전체 수신성공율
    /// </summary>
    public double ReceiveRateDiff { get; set; }
    /// <summary>
    /// 전일 대비 전체 침수성공율
    /// </summary>
    public double GumchimRateDiff { get; set; }
    /// <summary>
    /// 전체 수신성공율
    /// </summary>
    public double ReceiveSuccessRate { get; set; }
    /// <summary>
    /// 전체 침수성공율
    /// </summary>
    public double GumchimSuccessRate { get; set; }
}
