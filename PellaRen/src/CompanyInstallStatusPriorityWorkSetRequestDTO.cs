/*
 * Priority-work set request whose items are HisProjectSuyonggaMap records.
 */
using EldaVio;

namespace PellaRen
{
    public class CompanyInstallStatusPriorityWorkSetRequestDTO : SetRequestBaseDTO<HisProjectSuyonggaMap>
    {
    }
}
