/*
 * Detail response of HisSuyonggaMaintenanceImg items. It also carries current and before
 * TargetInfo, meter and RM unit install results, and comm test results.
 */
using System.Collections.Generic;
using System.Linq;
using EldaVio;

namespace PellaRen
{
    public class SuyonggaMaintenanceBoardDetailResponseDTO : GetResponseBaseDTO<HisSuyonggaMaintenanceImg>
    {
        public PellaRen.TargetInfo targetInfo { get; set; }
        public PellaRen.TargetInfo BeforeTargetInfo { get; set; }
        public MeterUnitInstallResult MeterUnitInstallResult { get; set; }
        public RmUnitInstallResult RmUnitInstallResult { get; set; }
        /// <summary>
        /// Starts empty, so a detail without test results yields an empty list.
        /// </summary>
        public IEnumerable<RmUnitInstallCommTestResult> RmUnitInstallCommTestResultList
            { get; set; } = Enumerable.Empty<RmUnitInstallCommTestResult>();
    }
}
