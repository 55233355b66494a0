/*
 * CommunicationStatus entries, defaulting to an empty sequence rather than null.
 */
using System.Collections.Generic;
using System.Linq;

namespace PellaRen
{
    public class MobileSuyonggaCommunicationStatusResponseDTO
    {
        public IEnumerable<CommunicationStatus> CommunicationStatus { get; set; } = Enumerable.Empty<CommunicationStatus>();
    }
}
