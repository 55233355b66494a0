using LanvoRix;
using EldaVio;
using System.Collections.Generic;
using System.Linq;

namespace PellaRen
{
    /// <summary>
    /// Dashboard totals request, scoped by a target filter type.
    /// </summary>
    public class CommunicationStatusTotalInformationRequestDTO : GetRequestBaseDTO
    {
        /// <summary>
        /// 통계 데이터를 조회하기 위한 조건을 검색하기 위한 타입
        /// </summary>
        public TargetFilterType TargetFilterType { get; set; }

        /// <summary>
        /// TargetFilterType에 TargetFilterType.SuyonggaId 이나 TargetFilterType.MeterManId을 선택했을 때 사용하기 나머지는 비워 넣기
        /// </summary>
        public IEnumerable<int> TargetIdList { get; set; } = Enumerable.Empty<int>();
    }
}
