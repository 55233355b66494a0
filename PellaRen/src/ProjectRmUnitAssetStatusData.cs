/*
 * Stores a daily count of remote units for each project-company mapping and asset status.
 */
using LanvoRix;

namespace PellaRen;

[Table("WTV01DD_PROJECT_RM_UNIT_ASSET_STTUS_DATA")]
public class ProjectRmUnitAssetStatusData : BaseHis
{
	[Column("BASE_DAY")] public string? BaseDay { get; set; }
	[Column("PROJECT_COMPANY_MAP_ID")] public int ProjectCompanyMapId { get; set; }
	[Column("ASSET_STTUS")] public AssetStatus AssetStatus { get; set; }
	[Column("COUNT")] public int Count { get; set; }
}
