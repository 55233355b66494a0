/*
 * Query for the freezing history list. It takes a date range read against the date chosen by
 * ReqDateType, optional requester and worker strings, and a target group flag with a target id
 * list. It also takes three filter objects and six FilterStatusInfo lists, named the same as the
 * lists on MeterJobFreezingHisListResponseDTO.
 */
using LanvoRix;
using EldaVio;
using System;
using System.Collections.Generic;
using System.Linq;

namespace PellaRen
{
    public class MeterJobFreezingHisListRequestDTO : GetRequestBaseDTO
    {
        /// <summary>
        /// FromDateTime and ToDateTime have no initializer, so they start at DateTime's default
        /// value until assigned.
        /// </summary>
        public DateTime FromDateTime { get; set; }
        public DateTime ToDateTime { get; set; }
        /// <summary>
        /// Defaults to the work (처리일) date, so a request that omits this field filters by work date.
        /// </summary>
        public ReqDateType ReqDateType { get; set; } = ReqDateType.처리일;
        public string ReqUser { get; set; }
        public string Worker { get; set; }
        /// <summary>
        /// Flags enum; the default is ALL, every target group.
        /// </summary>
        public TargetFilterType TargetFilterType { get; set; } = TargetFilterType.ALL;
        /// <summary>
        /// Starts as an empty sequence, so enumerating it on a fresh request yields nothing and
        /// needs no null check.
        /// </summary>
        public IEnumerable<int> TargetIdList { get; set; } = Enumerable.Empty<int>();
        /// <summary>
        /// The three filter objects have no initializer and start null.
        /// </summary>
        public FilterSuyonggaInfo FilterSuyonggaInfo { get; set; }
        public FilterMeterUnitInfo FilterMeterUnitInfo { get; set; }
        public FilterChargingInfo FilterChargingInfo { get; set; }

        /// <summary>
        /// Each of the six status lists starts as an empty sequence rather than null.
        /// </summary>
        public IEnumerable<FilterStatusInfo> UpJongStatusList { get; set; } = Enumerable.Empty<FilterStatusInfo>();
        public IEnumerable<FilterStatusInfo> BoforeMeterTypeStatusList { get; set; } = Enumerable.Empty<FilterStatusInfo>();
        public IEnumerable<FilterStatusInfo> AfterMeterTypeStatusList { get; set; } = Enumerable.Empty<FilterStatusInfo>();

        public IEnumerable<FilterStatusInfo> BuildTypeList { get; set; } = Enumerable.Empty<FilterStatusInfo>();
        public IEnumerable<FilterStatusInfo> FrozenBurstReasonList { get; set; } = Enumerable.Empty<FilterStatusInfo>();
        public IEnumerable<FilterStatusInfo> LaggingTypeList { get; set; } = Enumerable.Empty<FilterStatusInfo>();
        
    }
}
