/*
 * Map request for non-operational Suyongga around CenterX and CenterY, filtered by division,
 * company, status type and search filter. Unlike the list request, it has no base class.
 */
using LanvoRix;

namespace PellaRen
{
    public class MobileNonOperationalSuyonggaGisRequestDTO
    {
        public decimal CenterX { get; set; }

        public decimal CenterY { get; set; }

        public bool IsAllocatedTask { get; set; }

        public int DivisionId { get; set; }

        public int CompanyId { get; set; }

        public NonOperationStatusType NonOperationStatusType { get; set; }

        public MobileSearchFilter MobileSearchFilter { get; set; } = new MobileSearchFilter();
    }
}
