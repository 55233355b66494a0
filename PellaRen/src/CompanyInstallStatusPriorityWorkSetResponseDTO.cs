/*
 * Result of the priority-work set request, typed to HisProjectSuyonggaMap.
 */
using EldaVio;

namespace PellaRen
{
    public class CompanyInstallStatusPriorityWorkSetResponseDTO : SetResponseBaseDTO<HisProjectSuyonggaMap>
    {
    }
}
