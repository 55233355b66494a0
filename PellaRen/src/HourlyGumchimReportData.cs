using System.Collections.Generic;
using LanvoRix;

namespace PellaRen;

/// <summary>
/// 모바일 호별 누수추정량 테이블
/// </summary>
public class HourlyGumchimReportData
{
    /// <summary>
    /// 검침일시
    /// </summary>
    public DateTime? BaseDateTime { get; set; }

    /// <summary>
    /// 주야간 FLAG
    /// </summary>
    public bool IsDawn { get; set; }

    /// <summary>
    /// 계칭지침
    /// </summary>
    public double? MeterValue { get; set; }

    /// <summary>
    /// 사용량
    /// </summary>
    public double? UsedValue { get; set; }

    /// <summary>
    /// 이상치 리스트
    /// </summary>
    public IEnumerable<AbnormalUsedType> AbnormalStatusList { get; set; } = new List<AbnormalUsedType>();
}
