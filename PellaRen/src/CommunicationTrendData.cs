using LanvoRix;
using System;

namespace PellaRen;

#region 통신정보
/// <summary>
/// 통신추이 그래프 정보
/// </summary>
public class CommunicationTrendData
{
    /// <summary>
    /// 그래프 순번
    /// </summary>
    public int Index { get; set; }
    /// <summary>
    /// 년월일
    /// </summary>
    public DateTime Date
    {
        get
        {
            return _date;
        }
        set
        {
            _date = value;
            // Setting Date always overwrites DayOfWeek, so the two stay in step only while Date is
            // set after any direct DayOfWeek assignment. For example, a Date of 2024-02-10 sets
            // DayOfWeek to Saturday (6).
            DayOfWeek = _date.DayOfWeek;
        }
    }
    /// <summary>
    /// Backing field for Date. Writing it directly skips the DayOfWeek update in the setter.
    /// </summary>
    private DateTime _date;

    /// <summary>
    /// 요일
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
    /// <summary>
    /// 1일 전체 수집 횟수
    /// </summary>
    public int OperationCount { get; set; }

    /// <summary>
    /// NBIOT 설정 변경 확인 응답 비율
    /// </summary>
    public double RegAckRate { get; set; }

    /// <summary>
    /// NBIOT 설정 변경 확인 응답 수행 성공 비율
    /// </summary>
    public double RegAckSuccessRate { get; set; }

    /// <summary>
    /// NBIOT 설정 변경 확인 응답 수행 실패 비율
    /// </summary>
    public double RegAckFailRate { get; set; }
}
#endregion
