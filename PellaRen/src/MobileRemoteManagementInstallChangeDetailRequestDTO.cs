/*
 * Request for one install change's detail, keyed by RmMaintenanceKey.
 */
namespace PellaRen
{
    public class MobileRemoteManagementInstallChangeDetailRequestDTO
    {
        public string RmMaintenanceKey { get; set; }
    }
}
