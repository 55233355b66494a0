/*
 * Response for saving install change requests, typed over MobileInstallChangeReq.
 */
using EldaVio;

namespace PellaRen
{
    public class MobileRemoteManagementInstallChangeSetResponseDTO : SetResponseBaseDTO<MobileInstallChangeReq>
    {
    }
}
