/*
 * Extends GetResponseBaseDTO<CommOverData> with the five FilterStatusInfo lists named as on the
 * matching request. Each list starts empty, so an unfilled one enumerates with no items.
 */
using System.Collections.Generic;
using System.Linq;
using EldaVio;

namespace PellaRen;

public class OverCommRateRmUnitManagementResponseDTO : GetResponseBaseDTO<CommOverData>
{
    public IEnumerable<FilterStatusInfo> IspCommTypeList { get; set; } = Enumerable.Empty<FilterStatusInfo>();
    public IEnumerable<FilterStatusInfo> CommOverRateList { get; set; } = Enumerable.Empty<FilterStatusInfo>();
    public IEnumerable<FilterStatusInfo> CommStatusOverTimeList { get; set; } = Enumerable.Empty<FilterStatusInfo>();
    public IEnumerable<FilterStatusInfo> ProjectList { get; set; } = Enumerable.Empty<FilterStatusInfo>();
    public IEnumerable<FilterStatusInfo> CompanyList { get; set; } = Enumerable.Empty<FilterStatusInfo>();
    
}
