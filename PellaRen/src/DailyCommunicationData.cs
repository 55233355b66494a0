using LanvoRix;
using System;

namespace PellaRen;

#region 통신정보
/// <summary>
/// 일자 : 수신율, 검침율, 통신율
/// </summary>
public class DailyCommunicationData
{
    /// <summary>
    /// 일 (  2024-02-10 00:00:00 )
    /// </summary>
    public DateTime BaseDateTime
    {
        get
        {
            return _date;
        }
        set
        {
            _date = value;
            // Setting BaseDateTime always recomputes DayOfWeek from the date. A later direct
            // assignment to DayOfWeek can make the two disagree.
            DayOfWeek = _date.DayOfWeek;
        }
    }
    /// <summary>
    /// Backing field for BaseDateTime. Assigning it directly leaves DayOfWeek stale.
    /// </summary>
    private DateTime _date;

    /// <summary>
    /// 요일 (  6  )
    /// </summary>
    public DayOfWeek DayOfWeek { get; set; }

    /// <summary>
    /// 수신율
    /// </summary>
    public double ReceiveRate { get; set; }

    /// <summary>
    /// 검침율
    /// </summary>
    public double GumchimRate { get; set; }

    /// <summary>
    /// 통신율
    /// </summary>
    public double CommunicationRate { get; set; }

    /// <summary>
    /// 수신율 증감 수치
    /// </summary>
    public OverUnderResult ReceiveRateOverUnderResult { get; set; }

    /// <summary>
    /// 검침율 증감 수치
    /// </summary>
    public OverUnderResult GumchimRateOverUnderResult { get; set; }

    /// <summary>
    /// 통신율 증감 수치
    /// </summary>
    public OverUnderResult CommunicationRateOverUnderResult { get; set; }
}
#endregion
