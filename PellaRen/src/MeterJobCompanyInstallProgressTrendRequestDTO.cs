/*
 * Plain parameters for install progress trends: project and company-mapping ids and a date range,
 * with no base type.
 */
using System;

namespace PellaRen
{
    public class MeterJobCompanyInstallProgressTrendRequestDTO
    {
        public int ProjectId { get; set; }
        public int ProjectCompanyMapId { get; set; }
        public DateTime FromDateTime { get; set; }
        public DateTime ToDateTime { get; set; }
    }
}
