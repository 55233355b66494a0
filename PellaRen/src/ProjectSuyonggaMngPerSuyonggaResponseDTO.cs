/*
 * Per-suyongga list result carrying TargetInfo rows.
 */
using EldaVio;

namespace PellaRen
{
    public class ProjectSuyonggaMngPerSuyonggaResponseDTO : GetResponseBaseDTO<TargetInfo>
    {

    }
}
