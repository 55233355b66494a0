/*
 * Asset list response typed over MeterUnitAssetInfo, with a total unit count and the same four
 * FilterStatusInfo lists as the request.
 */
using LanvoRix;
using EldaVio;
using System.Collections.Generic;
using System.Linq;

namespace PellaRen
{
    public class MeterUnitAssetStatusListResponseDTO : GetResponseBaseDTO<MeterUnitAssetInfo>
    {
        /// <summary>
        /// Set independently of the items held by the base response.
        /// </summary>
        public int TotalMeterUnitCnt { get; set; }

        public IEnumerable<FilterStatusInfo> ModelList { get; set; } = Enumerable.Empty<FilterStatusInfo>();

        public IEnumerable<FilterStatusInfo> MeterTypeList { get; set; } = Enumerable.Empty<FilterStatusInfo>();

        public IEnumerable<FilterStatusInfo> MeterGuList { get; set; } = Enumerable.Empty<FilterStatusInfo>();

        public IEnumerable<FilterStatusInfo> HalfYearList { get; set; } = Enumerable.Empty<FilterStatusInfo>();
    }
}
