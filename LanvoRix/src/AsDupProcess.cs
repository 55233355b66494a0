/*
 * NONE is 0, 신청제외 (exclude the request) is 1 and 신청병합 is 2. The label of 신청병합, 신청병합/수정, also
 * covers editing.
 */
using System.ComponentModel.DataAnnotations;

namespace LanvoRix;

/// <summary>
/// AS 처리 종류 Enum
/// </summary>
public enum AsDupProcess
{
    [Display(Name = "-----", GroupName = "RELEASE", Prompt = "", Description = "없음")] NONE = 0,
    [Display(Name = "신청제외", GroupName = "RELEASE", Prompt = "", Description = "신청제외")] 신청제외 = 1,
    [Display(Name = "신청병합/수정", GroupName = "RELEASE", Prompt = "", Description = "신청병합/수정")] 신청병합 = 2
}
