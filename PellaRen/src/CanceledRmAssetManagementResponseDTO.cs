/*
 * Extends GetResponseBaseDTO<TargetInfo> with the same six FilterStatusInfo list names as
 * CanceledRmAssetManagementRequestDTO, in a different order.
 */
using System.Collections.Generic;
using System.Linq;
using EldaVio;

namespace PellaRen;

public class CanceledRmAssetManagementResponseDTO : GetResponseBaseDTO<TargetInfo>
{
    /// <summary>
    /// Each list starts empty, so a response that never fills one can still be enumerated without a
    /// null check.
    /// </summary>
    public IEnumerable<FilterStatusInfo> RecallStatusList { get; set; } = Enumerable.Empty<FilterStatusInfo>();

    public IEnumerable<FilterStatusInfo> CancelReasonList { get; set; } = Enumerable.Empty<FilterStatusInfo>();

    public IEnumerable<FilterStatusInfo> RecallDelayList { get; set; } = Enumerable.Empty<FilterStatusInfo>();

    public IEnumerable<FilterStatusInfo> CompanyList { get; set; } = Enumerable.Empty<FilterStatusInfo>();

    public IEnumerable<FilterStatusInfo> IspCommTypeList { get; set; } = Enumerable.Empty<FilterStatusInfo>();

    public IEnumerable<FilterStatusInfo> RmExpireList { get; set; } = Enumerable.Empty<FilterStatusInfo>();

    
}
