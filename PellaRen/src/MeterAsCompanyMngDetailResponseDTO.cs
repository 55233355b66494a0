/*
 * Detail response of TargetInfo items that also returns eight FilterStatusInfo lists, named like
 * the request's status lists.
 */
using System.Collections.Generic;
using System.Linq;
using EldaVio;

namespace PellaRen;

public class MeterAsCompanyMngDetailResponseDTO : GetResponseBaseDTO<TargetInfo>
{
    /// <summary>
    /// All eight lists start empty, so a response that fills only some of them still gives empty
    /// lists, not null, for the rest.
    /// </summary>
    public IEnumerable<FilterStatusInfo> JoJungStatusList { get; set; } = Enumerable.Empty<FilterStatusInfo>();
    public IEnumerable<FilterStatusInfo> MeterTypeStatusList { get; set; } = Enumerable.Empty<FilterStatusInfo>();
    public IEnumerable<FilterStatusInfo> MeterGuStatusList { get; set; } = Enumerable.Empty<FilterStatusInfo>();
    public IEnumerable<FilterStatusInfo> MeterAsCompanyStatusList { get; set; } = Enumerable.Empty<FilterStatusInfo>();
    public IEnumerable<FilterStatusInfo> BLocGovStatusList { get; set; } = Enumerable.Empty<FilterStatusInfo>();
    public IEnumerable<FilterStatusInfo> LocGovStatusList { get; set; } = Enumerable.Empty<FilterStatusInfo>();
    public IEnumerable<FilterStatusInfo> DivisionStatusList { get; set; } = Enumerable.Empty<FilterStatusInfo>();
    public IEnumerable<FilterStatusInfo> AsCompanyStatusList { get; set; } = Enumerable.Empty<FilterStatusInfo>();
}
