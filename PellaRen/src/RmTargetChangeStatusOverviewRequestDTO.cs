using EldaVio;
using System.Collections.Generic;
using System.Linq;
using LanvoRix;

namespace PellaRen
{
    public class RmTargetChangeStatusOverviewRequestDTO : GetRequestBaseDTO
    {
        /// <summary>
        /// Same 미지정 default as the board list request, so the overview and the board
        /// start from the same target set.
        /// </summary>
        public TargetFilterType TargetFilterType { get; set; } = TargetFilterType.미지정;
        public IEnumerable<int> TargetIdList { get; set; } = Enumerable.Empty<int>();
    }
}
