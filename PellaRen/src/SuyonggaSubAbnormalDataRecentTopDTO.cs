/*
 * Requests AbnormalData for one SuyPkMain.
 */
using LanvoRix;
using EldaVio;

namespace PellaRen
{
    public class SuyonggaSubAbnormalDataRecentTopRequestDTO : GetRequestBaseDTO
    {
        public string? SuyPkMain { get; set; } = null;
        /// <summary>
        /// RecentTop defaults to 10 when the caller leaves it unset.
        /// </summary>
        public int RecentTop { get; set; } = 10;
    }

    public class SuyonggaSubAbnormalDataRecentTopResponseDTO : GetResponseBaseDTO<AbnormalData?>
    {
    }
}
