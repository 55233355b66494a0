/*
 * Extends GetResponseBaseDTO<TargetInfo> with nine FilterStatusInfo lists, named and ordered as on
 * RmAssetManagementRequestDTO.
 */
using System.Collections.Generic;
using System.Linq;
using LanvoRix;
using EldaVio;

namespace PellaRen;

public class RmAssetManagementResponseDTO : GetResponseBaseDTO<TargetInfo>
{
    /// <summary>
    /// Each list starts as an empty sequence, so one that is never filled still enumerates with
    /// zero items instead of throwing a null reference error.
    /// </summary>
    public IEnumerable<FilterStatusInfo> AssetStatusList { get; set; } = Enumerable.Empty<FilterStatusInfo>();
    public IEnumerable<FilterStatusInfo> JoJungCodeList { get; set; } = Enumerable.Empty<FilterStatusInfo>();
    public IEnumerable<FilterStatusInfo> MeterTypeList { get; set; } = Enumerable.Empty<FilterStatusInfo>();
    public IEnumerable<FilterStatusInfo> CommStatusTypeList { get; set; } = Enumerable.Empty<FilterStatusInfo>();
    public IEnumerable<FilterStatusInfo> CompanyList { get; set; } = Enumerable.Empty<FilterStatusInfo>();
    public IEnumerable<FilterStatusInfo> CommTypeList { get; set; } = Enumerable.Empty<FilterStatusInfo>();
    public IEnumerable<FilterStatusInfo> ProtocolList { get; set; } = Enumerable.Empty<FilterStatusInfo>();
    public IEnumerable<FilterStatusInfo> DisplayTypeList { get; set; } = Enumerable.Empty<FilterStatusInfo>();
    public IEnumerable<FilterStatusInfo> DeliveryMethodList { get; set; } = Enumerable.Empty<FilterStatusInfo>();
}
