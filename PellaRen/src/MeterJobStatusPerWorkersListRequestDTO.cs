/*
 * Query for one worker's jobs within a project and company map, chosen by worker type and id. It
 * is narrowed by a date range, a status, a FilterSuyonggaInfo and the caller's AuthorityInfo.
 */
using LanvoRix;
using EldaVio;
using System;

namespace PellaRen
{
    public class MeterJobStatusPerWorkersListRequestDTO : GetRequestBaseDTO
    {
        public int ProjectId { get; set; }
        public int ProjectCompanyMapId { get; set; }
        public MeterWorkerType MeterWorkerType { get; set; }
        public int WorkerId { get; set; }
        /// <summary>
        /// Unlike the history requests, ReqDateType has no default here and starts at the enum's
        /// zero value.
        /// </summary>
        public ReqDateType ReqDateType { get; set; }
        public DateTime FromDateTime { get; set; }
        public DateTime ToDateTime { get; set; }
        public MeterStatus MeterStatus { get; set; } = MeterStatus.전체;
        public FilterSuyonggaInfo FilterSuyonggaInfo { get; set; }
        public AuthorityInfo AuthorityInfo { get; set; }
    }
}
