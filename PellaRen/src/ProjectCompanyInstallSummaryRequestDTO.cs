/*
 * Install-summary query for one project and company mapping.
 */
using EldaVio;

namespace PellaRen
{
    public class ProjectCompanyInstallSummaryRequestDTO : GetRequestBaseDTO
    {
        public int ProjectId { get; set; }
        public int ProjectCompanyMapId { get; set; }
    }
}
