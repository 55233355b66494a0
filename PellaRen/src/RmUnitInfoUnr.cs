using LanvoRix;

namespace PellaRen;

/// <summary>
/// 원격검침 단위 미등록
/// </summary>
[Table("WTIRM_UNIT_INFO_UNR_TB")]
public class RmUnitInfoUnr : RmUnitInfo
{
    /// <summary>
    /// 최초 수신일
    /// </summary>
    [Column("FIRST_RECEIVE_DT")]
    public string? FirstReceiveDateTime { get; set; } = null;

    /// <summary>
    /// 최근 수신일
    /// </summary>
    [Column("LAST_RECEIVE_DT")]
    public string? LastReceiveDateTime { get; set; } = null;
}
