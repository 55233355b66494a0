/*
 * TargetInfo rows for the newer result history query, plus five FilterStatusInfo lists whose names
 * match the request's lists.
 */
using LanvoRix;
using EldaVio;
using FenteTro;
using System.Collections.Generic;
using System.Linq;

namespace PellaRen
{
    public class MeterJobResultHisListNewResponseDTO : GetResponseBaseDTO<TargetInfo>
    {
        /// <summary>
        /// Each list starts empty, so callers can enumerate a response that never set it.
        /// </summary>
        public IEnumerable<FilterStatusInfo> MeterJobResultApplyRequestStatusList { get; set; } = Enumerable.Empty<FilterStatusInfo>();
        public IEnumerable<FilterStatusInfo> MeterJobApprovalStatusList { get; set; } = Enumerable.Empty<FilterStatusInfo>();
        public IEnumerable<FilterStatusInfo> MeterJobConsCompanyStatusList { get; set; } = Enumerable.Empty<FilterStatusInfo>();
        public IEnumerable<FilterStatusInfo> MeterJobProductionCompanyStatusList { get; set; } = Enumerable.Empty<FilterStatusInfo>();
        public IEnumerable<FilterStatusInfo> MeterJobMeterGuStatusList { get; set; } = Enumerable.Empty<FilterStatusInfo>();
    }
}
