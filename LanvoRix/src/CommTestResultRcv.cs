using System.ComponentModel.DataAnnotations;

namespace LanvoRix;

/// <summary>
/// <para>통신시험결과수신: 통신 시험 결과 수신</para>
/// <para>
/// ▸ 원격단말 점검 ▸ 통신 시험 '수신'
/// </para>
/// </summary>
public enum CommTestResultRcv
{
    /// <summary>
    /// Here 0 is success, so an unset value reads as 수신성공; the numbering differs from the meter and
    /// verify results.
    /// </summary>
    [System.ComponentModel.DataAnnotations.Display(Name = "수신성공", GroupName = "RELEASE", Prompt = "", Description = "수신성공")]
    수신성공 = 0,
    [System.ComponentModel.DataAnnotations.Display(Name = "수신실패", GroupName = "RELEASE", Prompt = "", Description = "수신실패")]
    수신실패 = 1,
}
