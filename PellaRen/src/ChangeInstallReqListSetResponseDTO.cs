/*
 * Result of the change-install set request, typed to HisRmMaintenance items.
 */
using EldaVio;

namespace PellaRen
{
    public class ChangeInstallReqListSetResponseDTO : SetResponseBaseDTO<HisRmMaintenance>
    {
    }
}
