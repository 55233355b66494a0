/*
 * Lists Rm job targets for one project and project-company map, narrowed by Suyongga, meter unit
 * and Rm unit filters, each null when unset.
 */
using LanvoRix;
using EldaVio;

namespace PellaRen
{
    public class RmJobRegistMngListRequestDTO:GetRequestBaseDTO
    {
        public int        ProjectId                    { get; set; }
        public int        ProjectCompanyMapId          { get; set; }
        public FilterSuyonggaInfo FilterSuyonggaInfo  { get; set; }
        public FilterMeterUnitInfo FilterMeterUnitInfo { get; set; }
        public FilterRmUnitInfo FilterRmUnitInfo      { get; set; }
    }
}
