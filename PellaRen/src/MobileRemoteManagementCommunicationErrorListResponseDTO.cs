/*
 * Response listing MobileCommunicationError rows.
 */
using EldaVio;

namespace PellaRen
{
    public class MobileRemoteManagementCommunicationErrorListResponseDTO : GetResponseBaseDTO<MobileCommunicationError>
    {
    }
}
