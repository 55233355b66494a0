/*
 * List request for RM unit work history. It has the same members as the map request except CenterX
 * and CenterY, on top of GetRequestBaseDTO. MobileSearchFilter starts as a new instance.
 */
using LanvoRix;
using EldaVio;

namespace PellaRen
{
    public class MobileRmUnitWorkHistoryRequestDTO : GetRequestBaseDTO
    {
        public bool IsAllocatedTask { get; set; }

        public int DivisionId { get; set; }

        public int CompanyId { get; set; }

        public BuildStatus BuildStatus { get; set; }

        public DateTime FromDateTime { get; set; }

        public DateTime ToDateTime { get; set; }

        public RmUnitWorkHistoryOrderType RmUnitWorkHistoryOrderType { get; set; }

        public MobileSearchFilter MobileSearchFilter { get; set; } = new MobileSearchFilter();
    }
}
