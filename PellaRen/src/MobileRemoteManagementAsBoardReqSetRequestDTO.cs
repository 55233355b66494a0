/*
 * Request to save AS board requests, with an AsDupProcess choice.
 */
using EldaVio;
using LanvoRix;
namespace PellaRen
{
    public class MobileRemoteManagementAsBoardReqSetRequestDTO : EldaVio.SetRequestBaseDTO<MobileAsBoardReq>
    {
        public AsDupProcess AsDupProcess { get; set; }
    }
}
