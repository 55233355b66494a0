/*
 * Describes one row of a meter change upload, whose Table and Column attributes name
 * WTIMETER_UNIT_CHANGE_UPLOAD_ROW_INFO_TB and its columns, with the shared columns coming from
 * BaseDml. The row ties an upload key and maintenance key to the old and new consumer keys, and
 * each side keeps its own validity status and memo.
 */
using LanvoRix;

namespace PellaRen;

/// <summary>
/// 미터기 변경 업로드 로우 정보
/// </summary>
[Table("WTIMETER_UNIT_CHANGE_UPLOAD_ROW_INFO_TB")]
public class MeterUnitChangeUploadRowInfo : BaseDml
{
    [Column("CHANGE_UPLOAD_ROW_ID")] public int ChangeUploadRowId { get; set; } // 검침업로드ID

    [Column("CHANGE_UPLOAD_ROW_KEY")] public string? ChangeUploadRowKey { get; set; } // 검침업로드key

    [Column("CHANGE_UPLOAD_KEY")] public string? ChangeUploadKey { get; set; } // 검침업로드key

    [Column("METER_MAINTENANCE_KEY")] public string? MeterMaintenanceKey { get; set; } // 적용성능계점검키

    [Column("UPLOAD_STEP")]
    public UploadStep UploadStep { get; set; } // 업로드단계(1. 전체검증, 2. 파일업로드, 3. 데이터검증, 4. 정산)

    [Column("ROW_NUM")] public int RowNum { get; set; } // 로우번호

    [Column("OLD_SUY_PK_MAIN")] public string? OldSuyPkMain { get; set; } //수요자PK

    [Column("NEW_SUY_PK_MAIN")] public string? NewSuyPkMain { get; set; } //수요자PK

    /// <summary>
    /// The old and new sides use the same status enum in separate fields, so one side can be marked
    /// invalid with a memo while the other stays valid.
    /// </summary>
    [Column("OLD_VALID_STTUS")] public MeterChangeUploadValidStatus OldValidStatus { get; set; } // 유효상태

    [Column("OLD_VALID_STTUS_MEMO")] public string? OldValidStatusMemo { get; set; } // 유효상태메모

    [Column("NEW_VALID_STTUS")] public MeterChangeUploadValidStatus NewValidStatus { get; set; } // 유효상태

    [Column("NEW_VALID_STTUS_MEMO")] public string? NewValidStatusMemo { get; set; } // 유효상태메모
}
