/*
 * TargetInfo rows for the result history query, plus eight FilterStatusInfo lists named as on
 * MeterJobResultHisListRequestDTO. These include MeterJobResultApplyRequestStatusList2 beside the
 * first apply request list.
 */
using LanvoRix;
using EldaVio;
using FenteTro;
using System.Collections.Generic;
using System.Linq;

namespace PellaRen
{
    public class MeterJobResultHisListResponseDTO : GetResponseBaseDTO<TargetInfo>
    {
        /// <summary>
        /// All eight lists start empty rather than null, so a reader can enumerate any of them
        /// without a check, even when the query filled none.
        /// </summary>
        public IEnumerable<FilterStatusInfo> MeterJobResultApplyRequestStatusList { get; set; } = Enumerable.Empty<FilterStatusInfo>();
        public IEnumerable<FilterStatusInfo> MeterJobResultApplyRequestStatusList2 { get; set; } = Enumerable.Empty<FilterStatusInfo>();
        public IEnumerable<FilterStatusInfo> MeterWorkDivisionStatusList { get; set; } = Enumerable.Empty<FilterStatusInfo>();
        public IEnumerable<FilterStatusInfo> MeterWorkReasonStatusList { get; set; } = Enumerable.Empty<FilterStatusInfo>();
        public IEnumerable<FilterStatusInfo> MeterJobResultTypeStatusList { get; set; } = Enumerable.Empty<FilterStatusInfo>();
        public IEnumerable<FilterStatusInfo> MeterJobResultAddInfoList { get; set; } = Enumerable.Empty<FilterStatusInfo>();
        public IEnumerable<FilterStatusInfo> MeterJobResultMngNoteList { get; set; } = Enumerable.Empty<FilterStatusInfo>();
        public IEnumerable<FilterStatusInfo> MeterJobResultNotSyncPeriodList { get; set; } = Enumerable.Empty<FilterStatusInfo>();
        
    }
}
