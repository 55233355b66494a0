/*
 * Request to save AS board request replies, carrying an AsDupProcess choice.
 */
using EldaVio;
using LanvoRix;

namespace PellaRen
{
    public class MobileRemoteManagementAsBoardReqReplySetRequestDTO : EldaVio.SetRequestBaseDTO<MobileAsBoardReqReply>
    {
        public AsDupProcess AsDupProcess { get; set; }
    }
}
