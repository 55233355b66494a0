/*
 * Query for completion-image output history in one project and company mapping, by ImgOutStatus,
 * date range and four optional filter groups, plus an IsAllSearch flag.
 */
using LanvoRix;
using EldaVio;
using System;

namespace PellaRen
{
    public class CompletionMngGetHisCompletionImgListRequestDTO : GetRequestBaseDTO
    {
        public int ProjectId { get; set; }
        public int ProjectCompanyMapId { get; set; }

        public ImgOutStatus ImgOutStatus { get; set; }
        /// <summary>
        /// Unset bounds hold DateTime.MinValue; the filter groups below stay null unless assigned.
        /// </summary>
        public DateTime FromDateTime { get; set; }
        public DateTime ToDateTime { get; set; }
        public FilterSectionInfo FilterSectionInfo { get; set; }
        public FilterSuyonggaInfo FilterSuyonggaInfo { get; set; }
        public FilterMeterUnitInfo FilterMeterUnitInfo { get; set; }
        public FilterRmUnitInfo FilterRmUnitInfo { get; set; }

        public bool IsAllSearch { get; set; }
    }
}
