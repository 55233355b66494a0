/*
 * List result of TargetInfo rows for the freezing history query, plus six FilterStatusInfo lists
 * that match the request's lists by name.
 */
using LanvoRix;
using EldaVio;
using FenteTro;
using System.Collections.Generic;
using System.Linq;

namespace PellaRen
{
    public class MeterJobFreezingHisListResponseDTO : GetResponseBaseDTO<TargetInfo>
    {
        /// <summary>
        /// All six lists start empty rather than null, so readers can enumerate any of them without
        /// checking for null.
        /// </summary>
        public IEnumerable<FilterStatusInfo> UpJongStatusList { get; set; } = Enumerable.Empty<FilterStatusInfo>();
        public IEnumerable<FilterStatusInfo> BoforeMeterTypeStatusList { get; set; } = Enumerable.Empty<FilterStatusInfo>();
        public IEnumerable<FilterStatusInfo> AfterMeterTypeStatusList { get; set; } = Enumerable.Empty<FilterStatusInfo>();

        public IEnumerable<FilterStatusInfo> BuildTypeList { get; set; } = Enumerable.Empty<FilterStatusInfo>();
        public IEnumerable<FilterStatusInfo> FrozenBurstReasonList { get; set; } = Enumerable.Empty<FilterStatusInfo>();
        public IEnumerable<FilterStatusInfo> LaggingTypeList { get; set; } = Enumerable.Empty<FilterStatusInfo>();
    }
}
