/*
 * Target registration result, typed to TargetInfo.
 */
using EldaVio;

namespace PellaRen
{
    public class ProjectSuyonggaMngRegiestTargetSetResponseDTO : SetResponseBaseDTO<TargetInfo>
    {
       
    }
}
