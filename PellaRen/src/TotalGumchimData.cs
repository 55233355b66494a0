using System.Collections.Generic;
using System.Linq;

namespace PellaRen
{
    /// <summary>
    /// 전체 검침 데이터 모델
    /// </summary>
    public class TotalGumchimData : TargetInfo
    {
        /// <summary>
        /// 이상치 징후
        /// </summary>
        public string AbnormalSigns { get; set; }
        /// <summary>
        /// 패턴적 유효범위 0-100
        /// </summary>
        public double? PatternEffectiveRange { get; set; }
        /// <summary>
        /// 일별 데이터 정보
        /// </summary>
        public IEnumerable<DailyData> DailyData { get; set; } = Enumerable.Empty<DailyData>();
    }
}
