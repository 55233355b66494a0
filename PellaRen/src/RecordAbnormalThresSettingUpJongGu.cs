using LanvoRix;

namespace PellaRen;

/// <summary>
/// Record-side copy of threshold settings by business type and meter size. It inherits the
/// meter-size base columns and adds its own ID and the shared record fields.
/// </summary>
[Table("WTIRECORD_ABNORMAL_THRES_SETTING_UPJONG_GU_TB")]
public class RecordAbnormalThresSettingUpJongGu : AbnormalThresSettingMeterGu
{
    /// <summary>
    /// 기록 비정상 처리 설정 업종 구경 키
    /// </summary>
    [Column("RECORD_ABNORMAL_THRES_SETTING_UPJONG_GU_ID")]
    public long RecordAbnormalSettingUpJongGuId { get; set; }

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
