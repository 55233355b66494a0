using System.Collections.Generic;
using System.ComponentModel.DataAnnotations.Schema;
using System.Linq;
using LanvoRix;

namespace PellaRen
{
    /// <summary>
    /// RM 유닛 재고 대수 현황 모델
    /// </summary>
    public class RmUnitAssetStatus
    {
        /// <summary>
        /// 전체 RM 유닛
        /// </summary>
        public int TotalRmUnitCount { get; set; }

        /// <summary>
        /// 해지요금 미부과 대수
        /// </summary>
        public int ChargingUnnecessaryFeeRmUnitCount { get; set; }

        /// <summary>
        /// 설치가능 대수
        /// </summary>
        public int InstallableRmUnitCount { get; set; }

        /// <summary>
        /// 해지차감 RM유닛 대수
        /// </summary>
        public int UnterminationRmUnitCount { get; set; }

        /// <summary>
        /// RM 유닛 정보
        /// </summary>
        public IEnumerable<RmUnitInformation> RmUnitInformation { get; set; } = Enumerable.Empty<RmUnitInformation>();
    }
}
