/*
 * Response of InstallProgressTraceInfo items plus a trend list, which starts empty rather than
 * null.
 */
using System.Collections.Generic;
using System.Linq;
using EldaVio;

namespace PellaRen
{
    public class MeterJobCompanyInstallProgressGisDashboardResponseDTO
        : GetResponseBaseDTO<InstallProgressTraceInfo>
    {
        public IEnumerable<MeterInstallProgressTrend> InstallProgressTrendList { get; set; }
            = Enumerable.Empty<MeterInstallProgressTrend>();
    }
}
