/*
 * Request to set AS status and reply codes for a Suyongga, built on SetRequestSingleBaseDto with a
 * string type argument.
 */
using EldaVio;
using LanvoRix;

namespace PellaRen
{
    public class MobileRemoteManagementAsBoardPerSuyonggaSetRequestDTO : SetRequestSingleBaseDto<string>
    {
        public AsStatus AsStatus { get; set; }

        public string AsReplyReasonCode { get; set; }

        public string AsReplyProcessCode { get; set; }
    }
}
