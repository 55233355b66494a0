using LanvoRix;

namespace PellaRen;

/// <summary>
/// Record-side copy of threshold settings per customer. It inherits the except-type columns and
/// adds its own ID plus the shared record key, registration date and registering user.
/// </summary>
[Table("WTIRECORD_ABNORMAL_THRES_SETTING_SUYONGGA_TB")]
public class RecordAbnormalThresSettingSuyongga : AbnormalThresSettingExceptType
{
    /// <summary>
    /// 기록 비정상 처리 설정 수용가 키
    /// </summary>
    [Column("RECORD_ABNORMAL_THRES_SETTING_SUYONGGA_ID")]
    public long RecordAbnormalThresSettingSuyonggaId { get; set; }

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
