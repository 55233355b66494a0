using LanvoRix;

namespace PellaRen;

/// <summary>
/// 기록 이상 임계값 설정 제외 정보
/// </summary>
[Table("WTIRECORD_ABNORMAL_THRES_SETTING_EXCEPT_TB")]
public class RecordAbnormalThresSettingExcept : AbnormalThresSettingExcept
{
    /// <summary>
    /// 기록 비정상 처리 설정 제외 키
    /// </summary>
    [Column("RECORD_ABNORMAL_THRES_SETTING_EXCEPT_ID")]
    public long RecordAbnormaThresSettingId { get; set; }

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
