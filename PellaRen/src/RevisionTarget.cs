using LanvoRix;

namespace PellaRen;

/// <summary>
/// 개정 대상 수용가 정보 테이블
/// </summary>
[Table("WTIREVISION_TARGET_TB")]
public class RevisionTarget : BaseDml
{
    /// <summary>
    /// 기준 년월
    /// </summary>
    [Column("BASE_MONTH")]
    public string BaseMonth { get; set; } = null!;

    /// <summary>
    /// 기준 일
    /// </summary>
    [Column("BASE_DAY")]
    public string BaseDay { get; set; } = null!;

    /// <summary>
    /// 마지막 검침 시간 별 앞 2자리 조합
    /// </summary>
    [Column("SUY_PK_RM")]
    public string SuyPkRm { get; set; } = null!;

    /// <summary>
    /// 비고
    /// </summary>
    [Column("NOTE")]
    public string? Note { get; set; } = null;
}
