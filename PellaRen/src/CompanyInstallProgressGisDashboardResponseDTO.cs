/*
 * Dashboard result: InstallProgressTraceInfo rows through the base response, plus an
 * InstallProgressTrend list and an IspCommType list.
 */
using LanvoRix;
using EldaVio;
using System.Collections.Generic;
using System.Linq;

namespace PellaRen
{
    public class CompanyInstallProgressGisDashboardResponseDTO : GetResponseBaseDTO<InstallProgressTraceInfo>
    {
        /// <summary>
        /// Both lists start as empty sequences, so a reader sees no elements rather than null
        /// unless a setter assigns null.
        /// </summary>
        public IEnumerable<InstallProgressTrend> InstallProgressTrendList { get; set; } = Enumerable.Empty<InstallProgressTrend>();
        public IEnumerable<IspCommType> IspCommTypeList { get; set; } = Enumerable.Empty<IspCommType>();
    }
}
