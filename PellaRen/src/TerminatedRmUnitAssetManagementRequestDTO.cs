/*
 * Get request that combines a FilterRmUnitInfo object, a TerminatedDateStatus with a FromDateTime
 * and ToDateTime pair, a TerminatedSearchStatus, Worker and Reason strings, and six
 * FilterStatusInfo sequences. Every sequence defaults to Enumerable.Empty, so an unset one is
 * empty rather than null, while FilterRmUnitInfo and both strings start null.
 */
using LanvoRix;
using EldaVio;
using FenteTro;
using System;
using System.Collections.Generic;
using System.Linq;

namespace PellaRen
{
    public class TerminatedRmUnitAssetManagementRequestDTO : GetRequestBaseDTO
    {
        public FilterRmUnitInfo FilterRmUnitInfo { get; set; }
        public TerminatedDateStatus TerminatedDateStatus { get; set; }
        public DateTime FromDateTime { get; set; }
        public DateTime ToDateTime { get; set; }
        public TerminatedSearchStatus TerminatedSearchStatus { get; set; }
        public string Worker { get; set; }
        public string Reason { get; set; }
        /// <summary>
        /// These six sequences share their names and element type with the six on
        /// TerminatedRmUnitAssetManagementResponseDTO.
        /// </summary>
        public IEnumerable<FilterStatusInfo> CompleteOutputList { get; set; } = Enumerable.Empty<FilterStatusInfo>();
        public IEnumerable<FilterStatusInfo> TerminatedTypeList { get; set; } = Enumerable.Empty<FilterStatusInfo>();
        public IEnumerable<FilterStatusInfo> OperatingPeriodList { get; set; } = Enumerable.Empty<FilterStatusInfo>();
        public IEnumerable<FilterStatusInfo> CompanyList { get; set; } = Enumerable.Empty<FilterStatusInfo>();
        public IEnumerable<FilterStatusInfo> IspCommTypeList { get; set; } = Enumerable.Empty<FilterStatusInfo>();
        public IEnumerable<FilterStatusInfo> CommChargeList { get; set; } = Enumerable.Empty<FilterStatusInfo>();

        public TerminatedRmUnitAssetManagementRequestDTO()
        {
        }
    }
}
