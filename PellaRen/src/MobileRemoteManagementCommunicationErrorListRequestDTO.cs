/*
 * List request for communication errors, filtered by one CommunicationStatusType, division and
 * company, and sorted by CommunicationOrderType. MobileSearchFilter starts as a new instance.
 */
using LanvoRix;
using EldaVio;

namespace PellaRen
{
    public class MobileRemoteManagementCommunicationErrorListRequestDTO : GetRequestBaseDTO
    {
        public bool IsAllocatedTask { get; set; }

        public int DivisionId { get; set; }

        public int CompanyId { get; set; }

        public CommunicationStatusType CommunicationStatusType { get; set; }

        public CommunicationOrderType CommunicationOrderType { get; set; }

        public MobileSearchFilter MobileSearchFilter { get; set; } = new MobileSearchFilter();
    }
}
