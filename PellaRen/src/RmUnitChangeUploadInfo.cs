using LanvoRix;

namespace PellaRen;

/// <summary>
/// One replacement-report upload batch. It tracks step, type and status. SuccessCount is counted
/// against RowCount, and both start at zero.
/// </summary>
[Table("WTIRM_UNIT_CHANGE_UPLOAD_INFO_TB")]
public class RmUnitChangeUploadInfo : BaseDml
{
    /// <summary>
    /// 교체신고 업로드 ID
    /// </summary>
    [Column("CHANGE_UPLOAD_ID")]
    public int ChangeUploadId { get; set; } = 0;

    /// <summary>
    /// 교체신고 업로드 키
    /// </summary>
    [Column("CHANGE_UPLOAD_KEY")]
    public string ChangeUploadKey { get; set; } = null!;

    /// <summary>
    /// 업로드 단계
    /// </summary>
    [Column("UPLOAD_STEP")]
    public UploadStep UploadStep { get; set; }

    /// <summary>
    /// 업로드 유형
    /// </summary>
    [Column("UPLOAD_TYPE")]
    public UploadType UploadType { get; set; }

    /// <summary>
    /// 업로드 상태
    /// </summary>
    [Column("UPLOAD_STTUS")]
    public UploadStatus UploadStatus { get; set; }

    /// <summary>
    /// 건수
    /// </summary>
    [Column("ROW_COUNT")]
    public int RowCount { get; set; } = 0;

    /// <summary>
    /// 성공 건수
    /// </summary>
    [Column("SUCCESS_COUNT")]
    public int SuccessCount { get; set; } = 0;

    /// <summary>
    /// 업로드 내용
    /// </summary>
    [Column("UPLOAD_MEMO")]
    public string? UploadMemo { get; set; } = null;

    /// <summary>
    /// 업로드 파일명
    /// </summary>
    [Column("UPLOAD_FILE_NM")]
    public string UploadFileName { get; set; } = null!;
}
