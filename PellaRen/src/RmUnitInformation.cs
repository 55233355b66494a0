using LanvoRix;

namespace PellaRen
{
    /// <summary>
    /// RM 유닛 자산 현황 정보
    /// </summary>
    public class RmUnitInformation
    {
        /// <summary>
        /// RM 유닛 자산
        /// </summary>
        public AssetStatus AssetStatus { get; set; }

        /// <summary>
        /// 개수
        /// </summary>
        public int Count { get; set; }

        /// <summary>
        /// 주간 변동 대수
        /// </summary>
        public int WeeklyChangeCount { get; set; }

        /// <summary>
        /// 월간 변동 대수
        /// </summary>
        public int MonthlyChangeCount { get; set; }
    }
}
