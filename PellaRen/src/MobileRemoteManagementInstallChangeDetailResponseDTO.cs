/*
 * Response holding a single MobileInstallChange.
 */
namespace PellaRen
{
    public class MobileRemoteManagementInstallChangeDetailResponseDTO
    {
        public MobileInstallChange MobileInstallChange { get; set; }
    }
}
