/*
 * Install summary for one project and company mapping, with an overview object created up front.
 */
using LanvoRix;

namespace PellaRen
{
    public class ProjectCompanyInstallSummaryResponseDTO
    {
        public HisProjectCompanyMap HisProjectCompanyMap { get; set; }
        /// <summary>
        /// Read-only and taken from the mapping: SuyCnt 120 gives 120, a null mapping gives 0.
        /// </summary>
        public int ContractCnt { get => HisProjectCompanyMap?.SuyCnt ?? 0; }

        public int RmUnitCnt { get; set; }
        public BuildStatusOverviewInfo BuildStatusOverviewInfo { get; set; } = new BuildStatusOverviewInfo();
     
    }
}
