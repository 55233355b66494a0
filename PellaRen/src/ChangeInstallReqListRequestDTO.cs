/*
 * Filter criteria for listing change-install requests: task status, date kind and range, task and
 * board type, requester, reason, and four optional filter groups.
 */
using LanvoRix;
using EldaVio;
using System;

namespace PellaRen
{
    public class ChangeInstallReqListRequestDTO : GetRequestBaseDTO
    {
        public ReqTaskStatus TaskStatus { get; set; }
        public ReqDateType ReqDateType { get; set; }
        /// <summary>
        /// DateTime is a value type, so an unset bound holds DateTime.MinValue rather than null.
        /// </summary>
        public DateTime FromDateTime { get; set; }
        public DateTime ToDateTime { get; set; }
        public TaskType TaskType { get; set; }
        public BoardDmlType BoardDmlType { get; set; }
        public string ReqUser { get; set; }
        public string ReqReason { get; set; }
        /// <summary>
        /// The four filter groups are reference properties with no default, so each stays null
        /// unless the caller assigns it.
        /// </summary>
        public FilterSectionInfo FilterSectionInfo { get; set; }
        public FilterSuyonggaInfo FilterSuyonggaInfo { get; set; }
        public FilterMeterUnitInfo FilterMeterUnitInfo { get; set; }
        public FilterRmUnitInfo FilterRmUnitInfo { get; set; }
    }
}
