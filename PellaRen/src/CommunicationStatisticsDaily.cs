namespace PellaRen;

/// <summary>
/// System-wide daily rates and their change at a base date.
/// </summary>
public class CommunicationStatisticsDaily
{
    /// <summary>
    /// 날짜 추이 기준일시
    /// </summary>
    public DateTime BaseDateTime { get; set; }
    /// <summary>
    /// 전체 시스템에 대한 수신성공율의 증감율
    /// </summary>
    public double ReceiveRateDiff { get; set; }
    /// <summary>
    /// 전체 시스템에 대한 침수성공율의 증감율
    /// </summary>
    public double GumchimRateDiff { get; set; }
    /// <summary>
    /// 전체 시스템에 대한 통신성공율의 증감율
    /// </summary>
    public double CommunicationRateDiff { get; set; }
    /// <summary>
    /// 전체 시스템에 대한 수신성공율
    /// </summary>
    public double ReceiveSuccessRate { get; set; }
    /// <summary>
    /// 전체 시스템에 대한 침수성공율
    /// </summary>
    public double GumchimSuccessRate { get; set; }
    /// <summary>
    /// 전체 시스템에 대한 통신성공율
    /// </summary>
    public double CommunicationSuccessRate { get; set; }
}
