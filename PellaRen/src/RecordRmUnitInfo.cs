using LanvoRix;

namespace PellaRen;

/// <summary>
/// 기록 원격검침 단위 정보
/// </summary>
[Table("WTIRECORD_RM_UNIT_INFO_TB")]
public class RecordRmUnitInfo : RmUnitInfo
{
    /// <summary>
    /// 기록 원격검침 단위 ID
    /// </summary>
    [Column("RECORD_RM_UNIT_ID")]
    public int RecordRmUnitId { get; set; }

    /// <summary>
    /// 기록 키
    /// </summary>
    [Column("RECORD_KEY")]
    public string RecordKey { get; set; } = null!;

    /// <summary>
    /// 기록 등록일시
    /// </summary>
    [Column("RECORD_REGISTER_DT")]
    public string? RecordRegisterDate { get; set; }

    /// <summary>
    /// 기록 등록 사용자
    /// </summary>
    [Column("RECORD_REGISTER_USER")]
    public string? RecordRegisterUser { get; set; }
}
