/*
 * Response for saving AS board request replies, typed over MobileAsBoardReqReply.
 */
using EldaVio;
using LanvoRix;


namespace PellaRen
{
    public class MobileRemoteManagementAsBoardReqReplySetResponseDTO : SetResponseBaseDTO<MobileAsBoardReqReply>
    {
    }
}
