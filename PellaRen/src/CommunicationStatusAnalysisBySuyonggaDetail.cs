using LanvoRix;

namespace PellaRen;

/// <summary>
/// One day of a customer's analysis: alarms, rates, status text and over or under state per rate.
/// </summary>
public class CommunicationStatusAnalysisBySuyonggaDetail
{
    /// <summary>
    /// Nullable, but starts as an empty list.
    /// </summary>
    public List<DeviceAlarmStatus>? DeviceAlarmStatusList { get; set; } =
        new List<DeviceAlarmStatus>();
    public List<AbnormalUsedType> AbnormalUsedTypeList { get; set; } = new List<AbnormalUsedType>();
    public List<CommStatusType> CommStatusTypeList { get; set; } = new List<CommStatusType>();
    
    /// <summary>
    /// Backing field so that setting the date also sets DayOfWeek.
    /// </summary>
    private DateTime _date;
    public DateTime BaseDateTime
    {
        get => _date;
        // Keeps DayOfWeek matched to the date on every assignment.
        set
        {
            _date = value;
            DayOfWeek = _date.DayOfWeek;
        }
    }

    /// <summary>
    /// Settable directly, which can leave it out of step with BaseDateTime.
    /// </summary>
    public DayOfWeek DayOfWeek { get; set; }
    /// <summary>
    /// 기준일 까지 수신성공율
    /// </summary>
    public double ReceiveRate { get; set; }
    /// <summary>
    /// 기준일 까지 침수성공율
    /// </summary>
    public double GumchimRate { get; set; }
    /// <summary>
    /// 기준일 까지 통신성공율
    /// </summary>
    public double CommunicationRate { get; set; }
    /// <summary>
    /// USING.summary_message 에 사용중.
    /// <para>계량기 및 원격검침유닛 모델명</para>
    /// </summary>
    public string DeviceStatus { get; set; } = null!;
    /// <summary>
    /// 검침이력수집 여부
    /// </summary>
    public string? AbnormalStatus { get; set; }
    /// <summary>
    /// 통신상황 상태
    /// </summary>
    public string CommStatusType { get; set; } = null!;
    /// <summary>
    /// 관리담당(지자체) 여부
    /// </summary>
    public MngType? MngType { get; set; }
    /// <summary>
    /// 기준일 까지 수신성공율 기준치 대비 상, 하한 상태
    /// </summary>
    public OverUnderResult ReceiveRateOverUnderResult { get; set; }
    /// <summary>
    /// 기준일 까지 침수성공율 기준치 대비 상, 하한 상태
    /// </summary>
    public OverUnderResult GumchimRateOverUnderResult { get; set; }
    /// <summary>
    /// 기준일 까지 통신성공율 기준치 대비 상, 하한 상태
    /// </summary>
    public OverUnderResult CommunicationRateOverUnderResult { get; set; }
}
