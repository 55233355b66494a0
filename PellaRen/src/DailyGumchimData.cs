using System.ComponentModel.DataAnnotations;

namespace PellaRen;

/// <summary>
/// 송달률 조회 결과 > 송달률 일괄조회 Rows 데이터
/// </summary>
public class DailyGumchimData : TargetInfo
{
    /// <summary>
    /// 이상징후(설치불량 또는 역기 또는 거래소소비전력)
    /// </summary>
    public string? AbnormalSigns { get; set; }

    /// <summary>
    /// 사용패턴
    /// </summary>
    public IEnumerable<DailyData> DailyData { get; set; } = Enumerable.Empty<DailyData>();


    /// <summary>
    /// The display name is looked up in Resource by the property name, so renaming the resource key
    /// breaks the label. Null means no value was supplied.
    /// </summary>
    [Display(Name = nameof(Resource.PatternEffectiveRange), ResourceType = typeof(Resource))]
    public double? PatternEffectiveRange { get; set; }
}
