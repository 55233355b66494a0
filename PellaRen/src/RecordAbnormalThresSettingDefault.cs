using LanvoRix;

namespace PellaRen;

/// <summary>
/// 기록 이상 임계값 설정 기본값 정보
/// </summary>
[Table("WTIRECORD_ABNORMAL_THRES_SETTING_DEFAULT_TB")]
public class RecordAbnormalThresSettingDefault : BaseDml
{
    /// <summary>
    /// 기록 비정상 처리 설정 기본값 키
    /// </summary>
    [Column("RECORD_ABNORMAL_THRES_SETTING_DEFAULT_ID")]
    public long RecordAbnormaThresSettingDefaultId { get; set; }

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

    /// <summary>
    /// 최근 설정 키
    /// </summary>
    [Column("RECENT_SETTING_KEY")]
    public string? RecentSettingKey { get; set; }
}
