/*
 * Per-operation list result carrying TargetInfo rows.
 */
using EldaVio;

namespace PellaRen
{
    public class ProjectSuyonggaMngPerOperationResponseDTO : GetResponseBaseDTO<TargetInfo>
    {
    }
}
