using LanvoRix;

namespace PellaRen;

/// <summary>
/// Summary of receive rates over a span: highest and lowest with when they happened, and the
/// average.
/// </summary>
public class CommunicationStatisticsSummary
{
    /// <summary>
    /// 전체 통신 이벤트 상태
    /// </summary>
    public CommStatus CommStatus { get; set; }
    /// <summary>
    /// 최대 수신성공율
    /// </summary>
    public double MaxReceiveRate { get; set; }
    /// <summary>
    /// 최대 수신성공율 당시 기준 일시
    /// </summary>
    public DateTime MaxReceiveRateDateTime { get; set; }
    /// <summary>
    /// 최소 수신성공율
    /// </summary>
    public double MininumReceiveRate { get; set; }
    /// <summary>
    /// 최소 수신성공율 당시 기준 일시
    /// </summary>
    public DateTime MininumReceiveRateDateTime { get; set; }
    /// <summary>
    /// 평균 수신성공율
    /// </summary>
    public double AverageReceiveRate { get; set; }
}
