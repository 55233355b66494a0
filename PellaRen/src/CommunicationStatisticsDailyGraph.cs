using LanvoRix;

namespace PellaRen;

/// <summary>
/// One day in the daily graph: counts, rates and over or under state per rate.
/// </summary>
public class CommunicationStatisticsDailyGraph
{
    /// <summary>
    /// Backing field so that setting the date also sets DayOfWeek.
    /// </summary>
    private DateTime _date;
    public DateTime BaseDateTime
    {
        get => _date;
        // Keeps DayOfWeek in step with the date; setting DayOfWeek on its own afterwards breaks
        // that link.
        set
        {
            _date = value;
            DayOfWeek = _date.DayOfWeek;
        }
    }

    /// <summary>
    /// Derived from BaseDateTime but still settable, for example by a deserializer.
    /// </summary>
    public DayOfWeek DayOfWeek { get; set; }
    /// <summary>
    /// 모수. 기준일 까지 운영중인 원격검침유닛 갯수
    /// </summary>
    public int TotalOperatingCount { get; set; }
    /// <summary>
    /// 모수 중 수신성공 갯수
    /// </summary>
    public int ReceiveSuccessCount { get; set; }
    /// <summary>
    /// 기준일 까지 수신성공율
    /// </summary>
    public double ReceiveSuccessRate { get; set; }
    /// <summary>
    /// 기준일 까지 수신성공율. 단말기 검사완료일 기준 시스템 준공율(검사완료율)
    /// </summary>
    public double ReceiveSuccessRateByComplete { get; set; }
    /// <summary>
    /// 모수 중 침수성공 갯수
    /// </summary>
    public int GumchimSuccessCount { get; set; }
    /// <summary>
    /// 기준일 까지 침수성공율
    /// </summary>
    public double GumchimSuccessRate { get; set; }
    /// <summary>
    /// 기준일 까지 침수성공율. 단말기 검사완료일 기준 시스템 준공율(검사완료율)
    /// </summary>
    public double GumchimSuccessRateByComplete { get; set; }
    /// <summary>
    /// 모수 중 통신성공 갯수
    /// </summary>
    public int CommunicationSuccessCount { get; set; }
    /// <summary>
    /// 기준일 까지 통신성공율
    /// </summary>
    public double CommunicationSuccessRate { get; set; }
    /// <summary>
    /// 기준일 까지 통신성공율. 단말기 검사완료일 기준 시스템 준공율(검사완료율)
    /// </summary>
    public double CommunicationSuccessRateByComplete { get; set; }
    /// <summary>
    /// 기준일 까지 수신성공율의 상한과 하한 상태 기준
    /// </summary>
    public OverUnderResult ReceiveSuccessRateOverUnderResult { get; set; }
    /// <summary>
    /// 기준일 까지 침수성공율의 상한과 하한 상태 기준
    /// </summary>
    public OverUnderResult GumchimSuccessRateOverUnderResult { get; set; }
    /// <summary>
    /// 기준일 까지 통신성공율의 상한과 하한 상태 기준
    /// </summary>
    public OverUnderResult CommunicationSuccessRateOverUnderResult { get; set; }
}
