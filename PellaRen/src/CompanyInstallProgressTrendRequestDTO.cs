/*
 * Parameters for one company's install-progress trend: project, company mapping and date range,
 * with no paging base type.
 */
using EldaVio;
using System;

namespace PellaRen
{
    public class CompanyInstallProgressTrendRequestDTO
    {
        public int ProjectId { get; set; }
        public int ProjectCompanyMapId { get; set; }
        public DateTime FromDateTime { get; set; }
        public DateTime ToDateTime { get; set; }
    }
}
