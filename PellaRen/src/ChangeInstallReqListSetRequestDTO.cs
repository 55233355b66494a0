/*
 * Submits change-install requests as HisRmMaintenance items, with an auto-approval flag and
 * optional cancel-request details.
 */
using EldaVio;

namespace PellaRen
{
    public class ChangeInstallReqListSetRequestDTO : SetRequestBaseDTO<HisRmMaintenance>
    {
        public bool IsAutoApproval { get; set; }
        public InstallCancelRequestInfo InstallCancelRequestInfo { get; set; }
    }
}
