using LanvoRix;

namespace PellaRen;

/// <summary>
/// 교체설정 이력 내역
/// </summary>
[Table("WTIHIS_SUYONGGA_MAINTENANCE_ADDINFO_TB")]
public class HisSuyonggaMaintenanceAddInfo : BaseDml
{
    #region [기본 필드]
    /// <summary>
    /// This property maps to MAINTENANCE_ADDINFO_ID, which is this table's own id, not the
    /// maintenance row's id, despite the property name. Rows link to their maintenance record
    /// through MaintenanceKey. Each row adds one category and type code pair to that record.
    /// </summary>
    [Column("MAINTENANCE_ADDINFO_ID")]
    public int MaintenanceId { get; set; }

    /// <summary>
    /// 수용가 교체 이력 key
    /// </summary>
    [Column("MAINTENANCE_KEY")]
    public string MaintenanceKey { get; set; }

    /// <summary>
    /// 코드 Category
    /// </summary>
    [Column("CATEGORY_CODE")]
    public string CategoryCode { get; set; }

    /// <summary>
    /// 코드 Type
    /// </summary>
    [Column("TYPE_CODE")]
    public string TypeCode { get; set; }

    /// <summary>
    /// 비고
    /// </summary>
    [Column("NOTE")]
    public string? Note { get; set; }
    #endregion
}
