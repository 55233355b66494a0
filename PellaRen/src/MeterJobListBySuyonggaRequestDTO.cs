/*
 * Uses the same four filter objects as the by-project request, plus a project id, a company map id
 * and the IsSlectedProjectCompanyOther flag.
 */
using LanvoRix;
using EldaVio;

namespace PellaRen
{
    public class MeterJobListBySuyonggaRequestDTO: GetRequestBaseDTO
    {
        public FilterSectionInfo FilterSectionInfo { get; set; }
        public FilterSuyonggaInfo FilterSuyonggaInfo { get; set; }
        public FilterMeterUnitInfo FilterMeterUnitInfo { get; set; }
        public FilterRmUnitInfo FilterRmUnitInfo { get; set; }

        public bool IsSlectedProjectCompanyOther { get; set; }
        public int ProjectId { get; set; }
        public int ProjectCompanyMapId { get; set; }
    }
}
