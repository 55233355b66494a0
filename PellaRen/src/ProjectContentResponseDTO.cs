/*
 * Extends GetResponseBaseDTO<ProjectStatusPerCompanyInfo> with project and count data.
 */
using LanvoRix;
using EldaVio;

namespace PellaRen;

public class ProjectContentResponseDTO : GetResponseBaseDTO<ProjectStatusPerCompanyInfo>
{
    public HisProject HisProject { get; set; }
    public int ContractCnt { get; set; }
    public BuildStatusOverviewInfo BuildStatusOverviewInfo { get; set; } = new BuildStatusOverviewInfo();

    /// <summary>
    /// Has no setter. It returns BuildStatusOverviewInfo's RegistCnt, or 0 if that object was set
    /// to null.
    /// </summary>
    public int RegistCnt => BuildStatusOverviewInfo?.RegistCnt ?? 0;
}
