/*
 * Adds project and company-map ids, a ProjectProgressDetailItem and an IsExceptSuyClosure flag to
 * GetRequestBaseDTO.
 */
using LanvoRix;
using EldaVio;

namespace PellaRen
{
    public class ProjectProgressStatusDetailRequestDTO : GetRequestBaseDTO
    {

        public int ProjectId { get; set; }

        public int ProjectCompanyMapId { get; set; }
        public ProjectProgressDetailItem ProjectProgressDetailItem { get; set; } 

        public bool IsExceptSuyClosure { get; set; }
    }
}
