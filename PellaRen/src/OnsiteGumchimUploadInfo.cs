using LanvoRix;

namespace PellaRen;

/// <summary>
/// 현장검침업로드정보
/// </summary>
[Table("WTIONSITE_GUMCHIM_UPLOAD_INFO_TB")]
public class OnsiteGumchimUploadInfo : BaseDml
{
    /// <summary>
    /// The header of a bulk reading upload. Its rows refer back to it by UploadKey.
    /// </summary>
    [Column("UPLOAD_ID")] public int UploadId { get; set; } // 검침업로드ID

    [Column("UPLOAD_KEY")] public string? UploadKey { get; set; } // 검침업로드key

    [Column("UPLOAD_STEP")]
    public UploadStep UploadStep { get; set; } // 업로드단계(1. 전체검증, 2. 파일업로드, 3. 데이터검증, 4. 정산)

    /// <summary>
    /// UploadStatus gives the state within the current UploadStep. An error status at any step ends
    /// the upload with FailCount set.
    /// </summary>
    [Column("UPLOAD_STTUS")]
    public UploadStatus UploadStatus { get; set; } // 업로드상태(0.ready, 1.validating, 2.error, 3.valid, 4.complete)

    /// <summary>
    /// RowCount is meant to equal SuccessCount plus FailCount once validation ends.
    /// </summary>
    [Column("ROW_COUNT")] public int RowCount { get; set; } // 로우 갯수

    [Column("SUCCESS_COUNT")] public int SuccessCount { get; set; } // 성공 갯수

    [Column("FAIL_COUNT")] public int FailCount { get; set; } // 실패 갯수

    [Column("IMG_COUNT")] public int ImgCount { get; set; } // 이미지 갯수

    /// <summary>
    /// Images that were counted but left out of the upload, kept apart from ImgCount.
    /// </summary>
    [Column("IMG_EXCLUDE_COUNT")] public int ImgExcludeCount { get; set; } // 업로드 제외 이미지 갯수

    [Column("UPLOAD_MEMO")] public string? UploadMemo { get; set; } // 업로드 메모

    [Column("UPLOAD_FILE_NM")] public string UploadFileName { get; set; } // 업로드 파일명
}
