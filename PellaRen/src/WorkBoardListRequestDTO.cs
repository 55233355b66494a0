/*
 * Query for the work board list. It holds a target filter type, a date kind with a range, status,
 * item and DML types, requester and content text, four filter objects, target ids, and four Ready
 * and Ing status lists.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using LanvoRix;
using EldaVio;

namespace PellaRen
{
    public class WorkBoardListRequestDTO : GetRequestBaseDTO
    {
        /// <summary>
        /// This has no initializer, so it starts at the enum's zero value, as in the note list
        /// request. The change-status requests start at 미지정 instead.
        /// </summary>
        public TargetFilterType TargetFilterType { get; set; }
        public WorkReqDateType WorkReqDateType { get; set; }
        public DateTime FromDateTime { get; set; }
        public DateTime ToDateTime { get; set; }
        public WorkStatus WorkStatus { get; set; }
        public WorkItemType WorkItemType { get; set; }
        public BoardDmlType BoardDmlType { get; set; }
        public string ReqUser { get; set; }
        public string ReqContent { get; set; }

        public FilterSuyonggaInfo FilterSuyonggaInfo { get; set; }
        public FilterMeterUnitInfo FilterMeterUnitInfo { get; set; }
        public FilterRmUnitInfo FilterRmUnitInfo { get; set; }
        public FilterChargingInfo FilterChargingInfo { get; set; }

        /// <summary>
        /// Starts as an empty sequence, so an unset target list enumerates as empty rather than
        /// throwing on null.
        /// </summary>
        public IEnumerable<int> TargetIdList { get; set; } = Enumerable.Empty<int>();
        
        /// <summary>
        /// The four status lists default to empty sequences and use the same names as the lists on
        /// the list response.
        /// </summary>
        public IEnumerable<FilterStatusInfo> ReadyWorkItemStatusList { get; set; } = Enumerable.Empty<FilterStatusInfo>();
        public IEnumerable<FilterStatusInfo> ReadyCompanyStatusList { get; set; } = Enumerable.Empty<FilterStatusInfo>();
        public IEnumerable<FilterStatusInfo> IngWorkItemStatusList { get; set; } = Enumerable.Empty<FilterStatusInfo>();
        public IEnumerable<FilterStatusInfo> IngCompanyStatusList { get; set; } = Enumerable.Empty<FilterStatusInfo>();
    }
}
