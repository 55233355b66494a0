/*
 * Request to cancel an install change, identified by RmMaintenanceKey.
 */
namespace PellaRen
{
    public class MobileRemoteManagementInstallChangeCancelSetRequestDTO
    {
        public string RmMaintenanceKey { get; set; }
    }
}
