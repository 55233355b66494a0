/*
 * Extends GetResponseBaseDTO<TargetInfo> with the five FilterStatusInfo lists named as on the
 * matching request. Each list is empty by default, so an unfilled list enumerates with no items.
 */
using System.Collections.Generic;
using System.Linq;
using EldaVio;

namespace PellaRen;

public class ContractRequiredRmUnitAssetManagementResponseDTO : GetResponseBaseDTO<TargetInfo>
{
    public IEnumerable<FilterStatusInfo> IspCommTypeList { get; set; } = Enumerable.Empty<FilterStatusInfo>();
    
    public IEnumerable<FilterStatusInfo> CommChargeList { get; set; } = Enumerable.Empty<FilterStatusInfo>();
    
    public IEnumerable<FilterStatusInfo> RemainingPeriodList { get; set; } = Enumerable.Empty<FilterStatusInfo>();
    public IEnumerable<FilterStatusInfo> ProjectList { get; set; } = Enumerable.Empty<FilterStatusInfo>();
    public IEnumerable<FilterStatusInfo> CompanyList { get; set; } = Enumerable.Empty<FilterStatusInfo>();


}
