/*
 * Plain overview result with no base type. It holds an OperSuyCnt count, which is 0 unless set,
 * and a status item list that starts empty.
 */
using System.Collections.Generic;
using System.Linq;
using EldaVio;

namespace PellaRen
{
    public class RmTargetChangeStatusOverviewResponseDTO
    {
        public int OperSuyCnt { get; set; }
        public IEnumerable<ItemStatusInfo> RmTargetChangeStatusList { get; set; } = Enumerable.Empty<ItemStatusInfo>();
    }
}
