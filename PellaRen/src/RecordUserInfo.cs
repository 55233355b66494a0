using LanvoRix;

namespace PellaRen;

/// <summary>
/// 기록 사용자 정보
/// </summary>
[Table("WTIRECORD_USR_INFO_TB")]
public class RecordUserInfo : UserInfo
{
    /// <summary>
    /// 기록 사용자 ID
    /// </summary>
    [Column("RECORD_USR_ID")]
    public long RecordUserId { get; set; }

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
