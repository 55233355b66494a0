/*
 * Count for each base day, company type id and asset status, for table
 * WTV01DD_RM_UNIT_ASSET_STTUS_DATA.
 */
using LanvoRix;

namespace PellaRen;

[Table("WTV01DD_RM_UNIT_ASSET_STTUS_DATA")]
public class RmUnitAssetStatusData : BaseHis
{
    [Column("BASE_DAY")]
    public string BaseDay { get; set; }

    [Column("COMPANY_TYPE_ID")]
    public int CompanyTypeId { get; set; }

    [Column("ASSET_STTUS")]
    public AssetStatus AssetStatus { get; set; }

    [Column("COUNT")]
    public int Count { get; set; }
}
