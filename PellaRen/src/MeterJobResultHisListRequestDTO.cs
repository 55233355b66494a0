/*
 * Query for the result history list. It takes a date range read against the date chosen by
 * ReqDateType, requester and worker strings, a target group flag with target ids and three filter
 * objects. It also takes two reply codes and eight FilterStatusInfo lists, which mirror by name
 * those on MeterJobResultHisListResponseDTO. It differs from MeterJobResultHisListNewRequestDTO by
 * ReqUser, Worker, the reply codes and its set of status lists.
 */
using LanvoRix;
using EldaVio;
using System;
using System.Collections.Generic;
using System.Linq;

namespace PellaRen
{
    public class MeterJobResultHisListRequestDTO : GetRequestBaseDTO
    {
        public DateTime FromDateTime { get; set; }
        public DateTime ToDateTime { get; set; }
        /// <summary>
        /// ReqDateType defaults to 처리일 and TargetFilterType to ALL, so omitting either field
        /// selects the work date or every target group.
        /// </summary>
        public ReqDateType ReqDateType { get; set; } = ReqDateType.처리일;
        public string ReqUser { get; set; }
        public string Worker { get; set; }
        public TargetFilterType TargetFilterType { get; set; } = TargetFilterType.ALL;
        public IEnumerable<int> TargetIdList { get; set; } = Enumerable.Empty<int>();
        public FilterSuyonggaInfo FilterSuyonggaInfo { get; set; }
        public FilterMeterUnitInfo FilterMeterUnitInfo { get; set; }
        public FilterChargingInfo FilterChargingInfo { get; set; }

        /// <summary>
        /// Both reply codes are plain strings with no default, so they start null.
        /// </summary>
        public string ReplyReasonCode {  get; set; }
        public string ReplyProcessCode { get; set; }

        /// <summary>
        /// Each of the eight lists, including the separately named
        /// MeterJobResultApplyRequestStatusList2, starts as an empty sequence.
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
