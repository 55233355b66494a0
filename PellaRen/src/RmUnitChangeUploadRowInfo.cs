using LanvoRix;

namespace PellaRen;

/// <summary>
/// One uploaded row of a replacement batch. It pairs the old and new device UUIDs, and each side
/// carries its own validity status and memo, so either side can fail on its own. RowNum gives the
/// row's position in the upload and starts at zero. Each row has its own UploadStep, separate from
/// the batch step, and it links to the batch through ChangeUploadKey.
/// </summary>
[Table("WTIRM_UNIT_CHANGE_UPLOAD_ROW_INFO_TB")]
public class RmUnitChangeUploadRowInfo : BaseDml
{
    /// <summary>
    /// 교체신고 업로드 Row ID
    /// </summary>
    [Column("CHANGE_UPLOAD_ROW_ID")]
    public int ChangeUploadRowId { get; set; } = 0;

    /// <summary>
    /// 교체신고 업로드 Row 키
    /// </summary>
    [Column("CHANGE_UPLOAD_ROW_KEY")]
    public string ChangeUploadRowKey { get; set; } = null!;
    
    /// <summary>
    /// 교체신고 업로드 키
    /// </summary>
    [Column("CHANGE_UPLOAD_KEY")]
    public string ChangeUploadKey { get; set; } = null!;
    
    /// <summary>
    /// 원격검침 유지보수 키
    /// </summary>
    [Column("RM_MAINTENANCE_KEY")]
    public string RmMaintenanceKey { get; set; } = null!;

    /// <summary>
    /// 업로드 단계
    /// </summary>
    [Column("UPLOAD_STEP")]
    public UploadStep UploadStep { get; set; }
    
    /// <summary>
    /// 행 번호
    /// </summary>
    [Column("ROW_NUM")]
    public int RowNum { get; set; } = 0;

    /// <summary>
    /// 이전 UUID
    /// </summary>
    [Column("OLD_UUID")]
    public string OldImeiUuid { get; set; } = null!;

    /// <summary>
    /// 신규 UUID
    /// </summary>
    [Column("NEW_UUID")]
    public string NewImeiUuid { get; set; } = null!;

    /// <summary>
    /// 이전 유효성 상태
    /// </summary>
    [Column("OLD_VALID_STTUS")]
    public ChangeUploadValidStatus OldValidStatus { get; set; }
    
    /// <summary>
    /// 이전 유효성 상태 메모
    /// </summary>
    [Column("OLD_VALID_STTUS_MEMO")]
    public string? OldValidStatusMemo { get; set; }

    /// <summary>
    /// 신규 유효성 상태
    /// </summary>
    [Column("NEW_VALID_STTUS")]
    public ChangeUploadValidStatus NewValidStatus { get; set; }
    
    /// <summary>
    /// 신규 유효성 상태 메모
    /// </summary>
    [Column("NEW_VALID_STTUS_MEMO")]
    public string? NewValidStatusMemo { get; set; }
}
