/*
 * Identifies one project and company mapping for the install-status overview query.
 */
using EldaVio;

namespace PellaRen
{
    public class CompanyInstallStatusRequestDTO
    {
        public int ProjectId { get; set; }
        public int ProjectCompanyMapId { get; set; }
    }
}
