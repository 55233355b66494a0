/*
 * Carries an alarm mini-view query and its reply. The request adds no members to
 * GetRequestBaseDTO, and the response, parameterized with FilterStatusInfo, adds six alarm lists.
 */
using LanvoRix;
using EldaVio;
using System.Collections.Generic;
using System.Linq;

namespace PellaRen;
public class AlarmMiniViewRequestDTO : GetRequestBaseDTO
{

}

public class AlarmMiniViewResponseDTO : GetResponseBaseDTO<FilterStatusInfo?>
{
    /// <summary>
    /// Each list starts as an empty sequence rather than null, so it can be enumerated when unset,
    /// though its entries are nullable.
    /// </summary>
    public IEnumerable<DailyProjectCompanySuddendDrop?> DailyProjectCompanySuddendDrops { get; set; } = Enumerable.Empty<DailyProjectCompanySuddendDrop>();   
    public IEnumerable<HourlyProjectCompanySuddendDrop?> HourlyProjectCompanySuddendDrops { get; set; } = Enumerable.Empty<HourlyProjectCompanySuddendDrop>();
    /// <summary>
    /// All four RmContractExpireInfo lists share one element type and differ only by name.
    /// </summary>
    public IEnumerable<RmContractExpireInfo?> ThreeMonthRmExpireInfos { get; set; } = Enumerable.Empty<RmContractExpireInfo>();
    public IEnumerable<RmContractExpireInfo?> OneMonthRmExpireInfos { get; set; } = Enumerable.Empty<RmContractExpireInfo>();
    public IEnumerable<RmContractExpireInfo?> OneWeekRmExpireInfos { get; set; } = Enumerable.Empty<RmContractExpireInfo>();
    public IEnumerable<RmContractExpireInfo?> ExpireRmExpireInfos { get; set; } = Enumerable.Empty<RmContractExpireInfo>();
}
