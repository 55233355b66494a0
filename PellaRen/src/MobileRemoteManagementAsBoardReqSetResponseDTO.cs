/*
 * Response for saving AS board requests, typed over MobileAsBoardReq.
 */
using LanvoRix;
using EldaVio;

namespace PellaRen
{
    public class MobileRemoteManagementAsBoardReqSetResponseDTO : SetResponseBaseDTO<MobileAsBoardReq>
    {
    }
}
