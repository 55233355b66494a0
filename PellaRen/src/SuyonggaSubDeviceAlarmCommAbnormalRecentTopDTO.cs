/*
 * Requests HisDailyCommStatusAlarm entries for one SuyPkMain, with RecentTop defaulting to 10 when
 * the caller leaves it unset.
 */
using LanvoRix;
using EldaVio;

namespace PellaRen
{
    public class SuyonggaSubDeviceAlarmCommAbnormalRecentTopRequestDTO : GetRequestBaseDTO
    {
        public string? SuyPkMain { get; set; } = null;
        public int RecentTop { get; set; } = 10;
    }

    public class SuyonggaSubDeviceAlarmCommAbnormalRecentTopResponseDTO : GetResponseBaseDTO<HisDailyCommStatusAlarm?>
    {
    }
}
