/*
 * Query for the completion image history list. It is scoped by project and company map, with a
 * date range, a work reason code, four filter objects and an IsAllSearch switch.
 */
using LanvoRix;
using EldaVio;
using System;

namespace PellaRen
{
    public class MeterJobGetHisCompletionImgListRequestDTO : GetRequestBaseDTO
    {
        public int ProjectId { get; set; }
        public int ProjectCompanyMapId { get; set; }
        /// <summary>
        /// The two ImgOutStatus values have no initializer, so both start at the enum's zero value.
        /// </summary>
        public ImgOutStatus ImgOutStatus { get; set; }
        public ImgOutStatus ImgOutStatus2 { get; set; }
        public DateTime FromDateTime { get; set; }
        public DateTime ToDateTime { get; set; }
        public string WorkReasonCode {  get; set; }
        public FilterSectionInfo FilterSectionInfo { get; set; }
        public FilterSuyonggaInfo FilterSuyonggaInfo { get; set; }
        public FilterMeterUnitInfo FilterMeterUnitInfo { get; set; }
        public FilterRmUnitInfo FilterRmUnitInfo { get; set; }
        public bool IsAllSearch { get; set; }
    }
}
