/*
 * Adds one FilterRmAssetInfo and nine FilterStatusInfo lists to GetRequestBaseDTO.
 */
using System.Collections.Generic;
using System.Linq;
using LanvoRix;
using EldaVio;

namespace PellaRen;

public class RmAssetManagementRequestDTO : GetRequestBaseDTO
{
    /// <summary>
    /// No initializer, so this is null unless assigned, while each list below starts empty.
    /// </summary>
    public FilterRmAssetInfo FilterRmAssetInfo { get; set; }
    /// <summary>
    /// The nine list names and their order match those on RmAssetManagementResponseDTO. An unset
    /// list enumerates as empty rather than null, so reading it needs no null check.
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
