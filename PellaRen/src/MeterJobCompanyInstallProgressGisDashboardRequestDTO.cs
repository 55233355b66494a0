/*
 * Plain parameters for the install progress dashboard: project, company-mapping and worker ids
 * plus a date range. It has no base type.
 */
using System;

namespace PellaRen
{
    public class MeterJobCompanyInstallProgressGisDashboardRequestDTO
    {
        public int ProjectId { get; set; }
        public int ProjectCompanyMapId { get; set; }
        public int WorkerId { get; set; }
        public DateTime FromDateTime { get; set; }
        public DateTime ToDateTime { get; set; }
    }
}
