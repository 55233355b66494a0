/*
 * Joins a project-company mapping with its completion count and completion date, and with the ids
 * and names of its company and project.
 */
using LanvoRix;

namespace PellaRen;

public class ProjectCompanyInfo
{
	[Column("PROJECT_COMPANY_MAP_ID")] public int ProjectCompanyMapId { get; set; }
	[Column("COMPLETE_COUNT")] public int CompleteCount { get; set; }
	[Column("COMPLETE_DT")] public string? CompleteDate { get; set; }
	
	
	[Column("COMPANY_ID")] public int CompanyId { get; set; }
	[Column("COMPANY_NM")] public string? CompanyName { get; set; }
	
	[Column("PROJECT_ID")] public int ProjectId { get; set; }
	[Column("PROJECT_NM")] public string? ProjectName { get; set; }
}
