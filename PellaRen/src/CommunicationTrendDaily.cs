namespace PellaRen;

/// <summary>
/// 개별집계대상-통신현황-통신일별 카드
/// </summary>
public class CommunicationTrendDaily
{
    /// <summary>
    /// 기준 일자
    /// </summary>
    public DateTime BaseDateTime { get; set; }

    /// <summary>
    /// 수신율 증감(전주동일요일 대비)
    /// </summary>
    public double ReceiveRateDiff { get; set; }

    /// <summary>
    /// 검침율 증감(전주동일요일 대비)
    /// </summary>
    public double GumchimRateDiff { get; set; }

    /// <summary>
    /// 통신율 증감(전주동일요일 대비)
    /// </summary>
    public double CommunicationRateDiff { get; set; }

    /// <summary>
    /// 수신 성공률
    /// </summary>
    public double ReceiveSuccessRate { get; set; }

    /// <summary>
    /// 검침 성공률
    /// </summary>
    public double GumchimSuccessRate { get; set; }

    /// <summary>
    /// 통신 성공률
    /// </summary>
    public double CommunicationSuccessRate { get; set; }

    /// <summary>
    /// 개별집계대상-통신현황-통신추이 최근 1일간 시간별 통신현황
    /// </summary>
    public IEnumerable<CommunicationStatisticsDailyGraph> CommunicationStatisticsDailyGraph { get; set; } = new List<CommunicationStatisticsDailyGraph>();
}
