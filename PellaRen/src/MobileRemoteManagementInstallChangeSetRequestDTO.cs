/*
 * Request to save install change requests, with InstallCancelRequestInfo carried alongside.
 */
using EldaVio;

namespace PellaRen
{
    public class MobileRemoteManagementInstallChangeSetRequestDTO : SetRequestBaseDTO<MobileInstallChangeReq>
    {
        public InstallCancelRequestInfo InstallCancelRequestInfo { get; set; }
    }
}
