using LanvoRix;

namespace PellaRen;

/// <summary>
/// 기록 계량기 단위 정보
/// </summary>
[Table("WTIRECORD_METER_UNIT_INFO_TB")]
public class RecordMeterUnitInfo : MeterUnitInfo
{
    /// <summary>
    /// 기록 계량기 단위 키
    /// </summary>
    [Column("RECORD_METER_UNIT_ID")]
    public long RecordMeterUnitId { get; set; }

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
