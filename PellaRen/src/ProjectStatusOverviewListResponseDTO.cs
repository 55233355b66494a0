/*
 * A plain class with no base type that holds four overview lists, by project, company, IspCommType
 * and protocol. Each starts as an empty sequence, so an unfilled list enumerates with no items.
 */
using System.Collections.Generic;
using System.Linq;
using EldaVio;

namespace PellaRen;

public class ProjectStatusOverviewListResponseDTO 
{

    public IEnumerable<ProjectStatusProjectOverviewInfo> ProjectOverviewList { get; set; } = Enumerable.Empty<ProjectStatusProjectOverviewInfo>();

    public IEnumerable<ProjectStatusCompanyOverviewInfo> CompanyOverviewList { get; set; } = Enumerable.Empty<ProjectStatusCompanyOverviewInfo>();
    public IEnumerable<ProjectStatusIspCommTypeOverviewInfo> IspCommTypeOverviewList { get; set; } = Enumerable.Empty<ProjectStatusIspCommTypeOverviewInfo>();
    public IEnumerable<ProjectStatusProtocolOverviewInfo> ProtocolOverviewList { get; set; } = Enumerable.Empty<ProjectStatusProtocolOverviewInfo>();


}
