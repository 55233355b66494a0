/*
 * Requests HisSuyonggaMaintenance records for one SuyPkMain and, unlike the RecentTop request, has
 * no count field.
 */
using LanvoRix;
using EldaVio;

namespace PellaRen
{
    public class SuyonggaSubSuyonggaMaintenanceRmJobRequestDTO : GetRequestBaseDTO
    {
        public string? SuyPkMain { get; set; } = null;
    }

    public class SuyonggaSubSuyonggaMaintenanceRmJobResponseDTO : GetResponseBaseDTO<HisSuyonggaMaintenance?>
    {
    }
}
