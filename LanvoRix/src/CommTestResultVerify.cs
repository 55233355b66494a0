using System.ComponentModel.DataAnnotations;

namespace LanvoRix;

/// <summary>
/// <para>통신시험결과수위/압력: 통신 시험 결과 수위/압력</para>
/// <para>
/// ▸ 원격단말 점검 ▸ 통신 시험 '수위 또는 압력'
/// </para>
/// </summary>
public enum CommTestResultVerify
{
    /// <summary>
    /// Follows the same 0/1/2 order as CommTestResultMeter, with 0 meaning the check could not be
    /// confirmed.
    /// </summary>
    [System.ComponentModel.DataAnnotations.Display(Name = "검증여부 확인불가", GroupName = "RELEASE", Prompt = "", Description = "검증여부 확인불가")]
    검증여부_확인불가 = 0,
    [System.ComponentModel.DataAnnotations.Display(Name = "검증성공", GroupName = "RELEASE", Prompt = "", Description = "검증성공")]
    검증성공 = 1,
    [System.ComponentModel.DataAnnotations.Display(Name = "검증실패", GroupName = "RELEASE", Prompt = "", Description = "검증실패")]
    검증실패 = 2,
}
