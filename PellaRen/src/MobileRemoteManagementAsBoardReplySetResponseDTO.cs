/*
 * Response for saving AS board replies, typed over MobileAsBoardReply.
 */
using EldaVio;
using LanvoRix;


namespace PellaRen
{
    public class MobileRemoteManagementAsBoardReplySetResponseDTO : SetResponseBaseDTO<MobileAsBoardReply>
    {
    }
}
