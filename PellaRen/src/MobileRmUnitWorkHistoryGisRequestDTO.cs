/*
 * Map request for RM unit work history around CenterX and CenterY. It is filtered by division,
 * company, build status and the FromDateTime to ToDateTime range, and sorted by
 * RmUnitWorkHistoryOrderType.
 */
using LanvoRix;

namespace PellaRen
{
    public class MobileRmUnitWorkHistoryGisRequestDTO
    {
        public decimal CenterX { get; set; }

        public decimal CenterY { get; set; }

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
