/*
 * Query for jobs eligible for de-registration, scoped by project and company map. It is narrowed
 * by four filter objects, worker ids, a search option, a MeterStatus, job type filters and a date
 * range.
 */
using LanvoRix;
using EldaVio;
using FenteTro;
using System;
using System.Collections.Generic;
using System.Linq;

namespace PellaRen
{
    public class MeterJobListForDeRegistRequestDTO: GetRequestBaseDTO
    {
        public int ProjectId { get; set; }
        public int ProjectCompanyMapId { get; set; }
        public FilterSectionInfo FilterSectionInfo { get; set; }
        public FilterSuyonggaInfo FilterSuyonggaInfo { get; set; }
        public FilterMeterUnitInfo FilterMeterUnitInfo { get; set; }
        public FilterRmUnitInfo FilterRmUnitInfo { get; set; }
        /// <summary>
        /// WorkerIdList and JobTypeFilterList default to empty sequences. MeterStatus has no
        /// initializer here, unlike MeterJobStatusPerWorkersListRequestDTO, which defaults it to
        /// 전체.
        /// </summary>
        public IEnumerable<int> WorkerIdList { get; set; } = Enumerable.Empty<int>();
        public SuyonggaProjectSearchOption SuyonggaProjectSearchOption { get; set; }
        public MeterStatus MeterStatus { get; set; }
        public IEnumerable<FilterStatusInfo> JobTypeFilterList { get; set; } = Enumerable.Empty<FilterStatusInfo>();

        public DateTime FromDateTime { get; set; }
        public DateTime ToDateTime { get; set; }
    }
}
