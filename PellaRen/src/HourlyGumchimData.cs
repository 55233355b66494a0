using System.ComponentModel.DataAnnotations;

namespace PellaRen;

/// <summary>
/// 송달률 조회 결과 > 송달률 시간별조회 Rows 데이터
/// </summary>
public class HourlyGumchimData : TargetInfo
{
    /// <summary>
    /// 이상징후(설치불량 또는 역기 또는 거래소소비전력)
    /// </summary>
    public string? AbnormalSigns { get; set; }

    /// <summary>
    /// 사용패턴
    /// </summary>
    public IEnumerable<HourlyData> HourlyData { get; set; } = Enumerable.Empty<HourlyData>();


    /// <summary>
    /// The label is looked up through Resource.PatternEffectiveRange, and null means no value.
    /// HourlyData starts as an empty sequence.
    /// </summary>
    [Display(Name = nameof(Resource.PatternEffectiveRange), ResourceType = typeof(Resource))]
    public double? PatternEffectiveRange { get; set; }
}
