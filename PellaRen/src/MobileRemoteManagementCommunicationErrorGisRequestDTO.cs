/*
 * Map request for communication errors around CenterX and CenterY. It is filtered by division,
 * company and search filter, and sorted by CommunicationOrderType.
 */
using LanvoRix;

namespace PellaRen
{
    public class MobileRemoteManagementCommunicationErrorGisRequestDTO
    {
        public decimal CenterX { get; set; }

        public decimal CenterY { get; set; }

        public bool IsAllocatedTask { get; set; }

        public int DivisionId { get; set; }

        public int CompanyId { get; set; }

        public CommunicationOrderType CommunicationOrderType { get; set; }

        /// <summary>
        /// A list of detail types that starts empty; the list request takes one
        /// CommunicationStatusType instead.
        /// </summary>
        public List<CommunicationStatusDetailType> CommunicationStatusDetailType { get; set; } = new List<CommunicationStatusDetailType>();

        public MobileSearchFilter MobileSearchFilter { get; set; } = new MobileSearchFilter();
    }
}
