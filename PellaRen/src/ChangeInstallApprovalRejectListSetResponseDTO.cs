/*
 * Result of the approval or rejection set request, typed to the same HisRmMaintenance items as the
 * request.
 */
using EldaVio;

namespace PellaRen
{
    public class ChangeInstallApprovalRejectListSetResponseDTO : SetResponseBaseDTO<HisRmMaintenance>
    {
    }
}
