/*
 * List request for non-operational Suyongga that adds NonOperationOrderType to the map filters.
 * MobileSearchFilter starts as a new instance, not null.
 */
using LanvoRix;
using EldaVio;

namespace PellaRen
{
    public class MobileNonOperationalSuyonggaListRequestDTO : GetRequestBaseDTO
    {
        public bool IsAllocatedTask { get; set; }

        public int DivisionId { get; set; }

        public int CompanyId { get; set; }

        public NonOperationStatusType NonOperationStatusType { get; set; }

        public NonOperationOrderType NonOperationOrderType { get; set; }

        public MobileSearchFilter MobileSearchFilter { get; set; } = new MobileSearchFilter();
    }
}
