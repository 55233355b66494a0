namespace PellaRen;

/// <summary>
/// One hour in the hourly graph with counts and rates.
/// </summary>
public class CommunicationStatisticsHourlyGraph
{
    /// <summary>
    /// 기준일시. 시간 정보 표시.
    /// </summary>
    public DateTime BaseDateTime { get; set; }
    /// <summary>
    /// 통신 성공 없는 경우
    /// </summary>
    public bool IsDawn { get; set; } // 마지막으로 수신된 시각 부터 새벽시간까지 체크. 예를 들어 10시에 마지막 수신이라면 11시를 넘어가는 경우.
    /// <summary>
    /// 모수. 운영중인 원격검침유닛 갯수
    /// </summary>
    public int TotalOperatingCount { get; set; }
    /// <summary>
    /// 모수 중 수신성공 갯수
    /// </summary>
    public int ReceiveSuccessCount { get; set; }
    /// <summary>
    /// 수신성공율
    /// </summary>
    public double ReceiveSuccessRate { get; set; }
    /// <summary>
    /// 모수 중 침수성공 갯수
    /// </summary>
    public int GumchimSuccessCount { get; set; }
    /// <summary>
    /// 침수성공율
    /// </summary>
    public double GumchimSuccessRate { get; set; }
}
