/*
 * Requests HisSuyonggaMaintenance records for one SuyPkMain; RecentTop defaults to 10 when the
 * caller leaves it unset.
 */
using LanvoRix;
using EldaVio;

namespace PellaRen
{
    public class SuyonggaSubSuyonggaMaintenanceRecentTopRequestDTO : GetRequestBaseDTO
    {
        public string? SuyPkMain { get; set; } = null;
        public int RecentTop { get; set; } = 10;
    }

    public class SuyonggaSubSuyonggaMaintenanceRecentTopResponseDTO : GetResponseBaseDTO<HisSuyonggaMaintenance?>
    {
    }
}
