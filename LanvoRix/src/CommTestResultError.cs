/*
 * Gives the reason a communication test failed. NONE is the zero default, and the three failure
 * reasons are numbered 1 to 3, each labelled through a Display attribute.
 */
using System.ComponentModel.DataAnnotations;

namespace LanvoRix;

/// <summary>
/// <para>통신시험결과사유: 통신 시험 결과 사유</para>
/// <para>
/// ▸ 원격단말 점검 ▸ 통신 시험 사유
/// </para>
/// </summary>
public enum CommTestResultError
{
    [System.ComponentModel.DataAnnotations.Display(Name = "NONE", GroupName = "RELEASE", Prompt = "", Description = "NONE")]
    NONE = 0,
    [System.ComponentModel.DataAnnotations.Display(Name = "기물번호 불일치", GroupName = "RELEASE", Prompt = "", Description = "기물번호 불일치")]
    기물번호불일치 = 1,
    [System.ComponentModel.DataAnnotations.Display(Name = "검침/수신시간 이상", GroupName = "RELEASE", Prompt = "", Description = "검침/수신시간 이상")]
    검침수신시간이상 = 2,
    /// <summary>
    /// Per its Display text, this reason covers an item that arrived with no value (FF received).
    /// </summary>
    [System.ComponentModel.DataAnnotations.Display(Name = "항목값 없음(FF수신)", GroupName = "RELEASE", Prompt = "", Description = "항목값 없음(FF수신)")]
    항목값없음 = 3,
}
