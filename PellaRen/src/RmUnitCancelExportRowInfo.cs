using LanvoRix;

namespace PellaRen;

/// <summary>
/// One exported row of a cancellation batch, tied to the batch by CancelExportKey and to the unit
/// by RmUnitKey. The dispose maintenance key stays null until one applies.
/// </summary>
[Table("WTIRM_UNIT_CANCEL_EXPORT_ROW_INFO_TB")]
public class RmUnitCancelExportRowInfo : BaseDml
{
    /// <summary>
    /// 해지 엑셀 다운로드 Row ID
    /// </summary>
    [Column("CANCEL_EXPORT_ROW_ID")]
    public int CancelExportRowId { get; set; } = 0;
    
    /// <summary>
    /// 해지 엑셀 다운로드 Row 키
    /// </summary>
    [Column("CANCEL_EXPORT_ROW_KEY")]
    public string CancelExportRowKey { get; set; } = null!;
    
    /// <summary>
    /// 해지 엑셀 다운로드 키
    /// </summary>
    [Column("CANCEL_EXPORT_KEY")]
    public string CancelExportKey { get; set; } = null!;
    
    /// <summary>
    /// 원격검침 단위 키
    /// </summary>
    [Column("RM_UNIT_KEY")]
    public string RmUnitKey { get; set; } = null!;

    /// <summary>
    /// 폐기 유지보수 키
    /// </summary>
    [Column("DISPOSE_MAINTENANCE_KEY")]
    public string? DisposeHisSuyonggaMaintenance { get; set; } = null;
    
    /// <summary>
    /// 비고
    /// </summary>
    [Column("NOTE")]
    public string? Note { get; set; } = null;
}
