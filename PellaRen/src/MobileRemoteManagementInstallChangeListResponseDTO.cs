/*
 * Response listing MobileInstallChange rows.
 */
using EldaVio;

namespace PellaRen
{
    public class MobileRemoteManagementInstallChangeListResponseDTO : GetResponseBaseDTO<MobileInstallChange>
    {
    }
}
