/*
 * Holds three trend series, grouped by IspCommType, by CommCharge and by asset status, on a
 * GetResponseBaseDTO typed on object. Each series starts empty, so a series that is not filled
 * enumerates as empty.
 */
using System.Collections.Generic;
using System.Linq;
using EldaVio;

namespace PellaRen;

public class CommChargeTrendResponseDTO : GetResponseBaseDTO<object>
{
    public IEnumerable<CommChargeTrendDataByIspCommType> IspCommTypeData { get; set; } = Enumerable.Empty<CommChargeTrendDataByIspCommType>();
    
    public IEnumerable<CommChargeTrendDataByCommCharge> CommChargeData { get; set; } = Enumerable.Empty<CommChargeTrendDataByCommCharge>();
    
    public IEnumerable<CommChargeTrendDataByAssetStatus> AssetStatusData { get; set; } = Enumerable.Empty<CommChargeTrendDataByAssetStatus>();
}
