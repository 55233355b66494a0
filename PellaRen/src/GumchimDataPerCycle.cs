using System.ComponentModel.DataAnnotations;

namespace PellaRen;

/// <summary>
/// 주기별 검침율 Rows 데이터
/// </summary>
public class GumchimDataPerCycle : TargetInfo
{
    /// <summary>
    /// 이상징후(설치불량 또는 역기 또는 거래소소비전력)
    /// </summary>
    public string? AbnormalSigns { get; set; }

    /// <summary>
    /// The label is looked up through Resource.PatternEffectiveRange. The cycle values below are
    /// all nullable, so null marks a missing reading rather than zero.
    /// </summary>
    [Display(Name = nameof(Resource.PatternEffectiveRange), ResourceType = typeof(Resource))]
    public double? PatternEffectiveRange { get; set; }

    /// <summary>
    /// 주기교체 (기본)
    /// </summary>
    public double? BaseStartMeterValue { get; set; }

    /// <summary>
    /// 주기교체 (기본)
    /// </summary>
    public double? BaseEndMeterValue { get; set; }

    /// <summary>
    /// 주기교체 (기본)
    /// </summary>
    public double? BaseUsageValue { get; set; }

    /// <summary>
    /// 주기 교체 시
    /// </summary>
    public double? FirstCycleStartMeterValue { get; set; }

    /// <summary>
    /// 주기 교체 시
    /// </summary>
    public double? FirstCycleEndMeterValue { get; set; }

    /// <summary>
    /// 주기 교체 시
    /// </summary>
    public double? FirstCycleUsageValue { get; set; }

    /// <summary>
    /// 주기 교체 시
    /// </summary>
    public double? FirstCycleDiffRate { get; set; }

    /// <summary>
    /// 주기 교체 시
    /// </summary>
    public double? FirstCycleDiff { get; set; }

    /// <summary>
    /// 2차 주기교체
    /// </summary>
    public double? SecondCycleStartMeterValue { get; set; }

    /// <summary>
    /// 2차 주기교체
    /// </summary>
    public double? SecondCycleEndMeterValue { get; set; }

    /// <summary>
    /// 2차 주기교체
    /// </summary>
    public double? SecondCycleUsageValue { get; set; }

    /// <summary>
    /// 2차 주기교체
    /// </summary>
    public double? SecondCycleDiffRate { get; set; }

    /// <summary>
    /// 2차 주기교체
    /// </summary>
    public double? SecondCycleDiff { get; set; }

    /// <summary>
    /// 사용 패턴
    /// </summary>
    public IEnumerable<DailyData> DailyData { get; set; } = Enumerable.Empty<DailyData>();
}
