/*
 * Parameters for the company install-progress GIS dashboard: project, company mapping, worker and
 * a date range. The class has no base type, so it carries only these five values, with ids at 0
 * and dates at DateTime.MinValue when unset.
 */
using EldaVio;
using System;

namespace PellaRen
{
    public class CompanyInstallProgressGisDashboardRequestDTO
    {
        public int ProjectId { get; set; }
        public int ProjectCompanyMapId { get; set; }
        public int WorkerId { get; set; }
        public DateTime FromDateTime { get; set; }
        public DateTime ToDateTime { get; set; }

        
    }
}
