/*
 * Project-level install summary; ContractCnt reads HisProject.SuyCnt and gives 0 when HisProject
 * is null.
 */
using LanvoRix;

namespace PellaRen
{
    public class ProjectInstallSummaryResponseDTO
    {
        public HisProject HisProject { get; set; }
        public int ContractCnt { get => HisProject?.SuyCnt ?? 0; }

        public BuildStatusOverviewInfo BuildStatusOverviewInfo { get; set; } = new BuildStatusOverviewInfo();
     
    }
}
