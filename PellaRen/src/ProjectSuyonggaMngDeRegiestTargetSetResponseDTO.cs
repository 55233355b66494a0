/*
 * De-registration result, typed to TargetInfo.
 */
using EldaVio;

namespace PellaRen
{
    public class ProjectSuyonggaMngDeRegiestTargetSetResponseDTO : SetResponseBaseDTO<TargetInfo>
    {
       
    }
}
