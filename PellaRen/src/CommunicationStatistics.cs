namespace PellaRen;

/// <summary>
/// Operating count, success counts and rates at a base date, with the change from the previous day.
/// </summary>
public class CommunicationStatistics
{
    /// <summary>
    /// 날짜 추이 기준일시.
    /// <para></para>
    /// </summary>
    public DateTime BaseDateTime { get; set; }
    /// <summary>
    /// 모수. 기준일 까지 운영중인 원격검침유닛 갯수
    /// </summary>
    public int TotalOperatingCount { get; set; }
    /// <summary>
    /// 모수 중 수신성공 갯수
    /// </summary>
    public int ReceiveSuccessCount { get; set; }
    /// <summary>
    /// 모수 중 침수성공 갯수
    /// </summary>
    public int GumchimSuccessCount { get; set; }
    /// <summary>
    /// 모수 중 통신성공 갯수
    /// </summary>
    public int CommunicationSuccessCount { get; set; }
    /// <summary>
    /// 수신성공율 증감율 전일 대비
    /// </summary>
    public double ReceiveRateDiff { get; set; }
    /// <summary>
    ///  침수성공율 증감율 전일 대비
    /// </summary>
    public double GumchimRateDiff { get; set; }
    /// <summary>
    /// 통신성공율 증감율 전일 대비
    /// </summary>
    public double CommunicationRateDiff { get; set; }
    /// <summary>
    /// 기준일 까지 수신성공율
    /// </summary>
    public double ReceiveSuccessRate { get; set; }
    /// <summary>
    /// 기준일 까지 침수성공율
    /// </summary>
    public double GumchimSuccessRate { get; set; }
    /// <summary>
    /// 기준일 까지 통신성공율
    /// </summary>
    public double CommunicationSuccessRate { get; set; }
    /// <summary>
    /// 이중체크. ? 사용하지 않는 코드. 
    /// <para>아마 시스템 준공 날짜 기준으로 한 준공일 대비 기준 지표로 만들려고 했던 계획으로 보임.</para>
    /// </summary>
    public double ReceiveSuccessRateCompleteDate { get; set; }
    /// <summary>
    /// 이중체크. ? 사용하지 않는 코드. 
    /// <para>아마 시스템 준공 날짜 기준으로 한 준공일 대비 기준 지표로 만들려고 했던 계획으로 보임.</para>
    /// </summary>
    public double GumchimSuccessRateCompleteDate { get; set; }
    /// <summary>
    /// 이중체크. ? 사용하지 않는 코드.
    /// <para>아마 시스템 준공 날짜 기준으로 한 준공일 대비 기준 지표로 만들려고 했던 계획으로 보임.</para>
    /// </summary>
    public double CommunicationSuccessRateCompleteDate { get; set; }
}
