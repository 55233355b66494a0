/*
 * List result for change-install requests, carrying HisRmMaintenanceExtension rows through the
 * base response.
 */
using EldaVio;

namespace PellaRen
{
    public class ChangeInstallReqListResponseDTO : GetResponseBaseDTO<HisRmMaintenanceExtension>
    {

    }
}
