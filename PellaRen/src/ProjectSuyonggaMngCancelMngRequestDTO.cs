/*
 * Query for the cancel-management list of one project and company mapping, narrowed by four
 * optional filter groups that stay null unless set.
 */
using EldaVio;

namespace PellaRen
{
    public class ProjectSuyonggaMngCancelMngRequestDTO : GetRequestBaseDTO
    {
        public int ProjectId { get; set; }
        public int ProjectCompanyMapId { get; set; }

        public FilterSectionInfo FilterSectionInfo { get; set; }
        public FilterSuyonggaInfo FilterSuyonggaInfo { get; set; }
        public FilterMeterUnitInfo FilterMeterUnitInfo { get; set; }
        public FilterRmUnitInfo FilterRmUnitInfo { get; set; }
    }
}
