/*
 * Query for the newer result history list. It takes a date range read against the ReqDateType
 * date, an optional SuyName, a target group flag with ids, three filter objects and five status
 * lists. The five lists share their names with those on MeterJobResultHisListNewResponseDTO.
 * Compared with MeterJobResultHisListRequestDTO, it has SuyName in place of ReqUser and Worker.
 */
using LanvoRix;
using EldaVio;
using System;
using System.Collections.Generic;
using System.Linq;

namespace PellaRen
{
    public class MeterJobResultHisListNewRequestDTO : GetRequestBaseDTO
    {
        public DateTime FromDateTime { get; set; }
        public DateTime ToDateTime { get; set; }
        public ReqDateType ReqDateType { get; set; } = ReqDateType.처리일;
        public string SuyName { get; set; }
        /// <summary>
        /// Flags default to ALL.
        /// </summary>
        public TargetFilterType TargetFilterType { get; set; } = TargetFilterType.ALL;
        /// <summary>
        /// TargetIdList and the five lists below start as empty sequences, while the three filter
        /// objects have no initializer and start null.
        /// </summary>
        public IEnumerable<int> TargetIdList { get; set; } = Enumerable.Empty<int>();
        public FilterSuyonggaInfo FilterSuyonggaInfo { get; set; }
        public FilterMeterUnitInfo FilterMeterUnitInfo { get; set; }
        public FilterChargingInfo FilterChargingInfo { get; set; }
        public IEnumerable<FilterStatusInfo> MeterJobResultApplyRequestStatusList { get; set; } = Enumerable.Empty<FilterStatusInfo>();
        public IEnumerable<FilterStatusInfo> MeterJobApprovalStatusList { get; set; } = Enumerable.Empty<FilterStatusInfo>();
        public IEnumerable<FilterStatusInfo> MeterJobConsCompanyStatusList { get; set; } = Enumerable.Empty<FilterStatusInfo>();
        public IEnumerable<FilterStatusInfo> MeterJobProductionCompanyStatusList { get; set; } = Enumerable.Empty<FilterStatusInfo>();
        public IEnumerable<FilterStatusInfo> MeterJobMeterGuStatusList { get; set; } = Enumerable.Empty<FilterStatusInfo>();
    }
}
