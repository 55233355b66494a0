using System.ComponentModel.DataAnnotations;

namespace LanvoRix;

/// <summary>
/// <para>통신시험결과수도: 통신 시험 결과 수도(검침)</para>
/// <para>
/// ▸ 원격단말 점검 ▸ 통신 시험 '수도'
/// </para>
/// </summary>
public enum CommTestResultMeter
{
    /// <summary>
    /// Unlike the receive result, 0 here means the outcome could not be confirmed, not success;
    /// success and failure are 1 and 2.
    /// </summary>
    [System.ComponentModel.DataAnnotations.Display(Name = "검침여부 확인불가", GroupName = "RELEASE", Prompt = "", Description = "검침여부 확인불가")]
    검침여부_확인불가 = 0,
    [System.ComponentModel.DataAnnotations.Display(Name = "검침성공", GroupName = "RELEASE", Prompt = "", Description = "검침성공")]
    검침성공 = 1,
    [System.ComponentModel.DataAnnotations.Display(Name = "검침실패", GroupName = "RELEASE", Prompt = "", Description = "검침실패")]
    검침실패 = 2,
}
