/*
 * Query for project-company bundles filtered by project types and progress statuses; both lists
 * start as empty sequences.
 */
using System.Collections.Generic;
using System.Linq;
using LanvoRix;
using EldaVio;

namespace PellaRen;

public class ProjectCompanyListRequestDTO : GetRequestBaseDTO
{
    public IEnumerable<ProjectType> ProjectTypes { get; set; } = Enumerable.Empty<ProjectType>();
    public IEnumerable<ProgressStatus> ProgressStatusList { get; set; } = Enumerable.Empty<ProgressStatus>();
}
