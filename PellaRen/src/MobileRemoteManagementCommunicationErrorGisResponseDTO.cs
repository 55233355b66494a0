/*
 * Response holding communication errors for the map, empty by default.
 */
namespace PellaRen
{
    public class MobileRemoteManagementCommunicationErrorGisResponseDTO
    {
        public IEnumerable<MobileCommunicationError> mobileCommunicationErrorList { get; set; } = Enumerable.Empty<MobileCommunicationError>();
    }
}
