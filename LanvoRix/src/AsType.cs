/*
 * AS kinds. NONE is -1, so the default 0 is 수신실패 (reception failure). 검침실패 (reading failure) is 1,
 * 기타 (other) 99 and 전체 (all) 999, leaving 2–98 unassigned.
 */
using System.ComponentModel.DataAnnotations;

namespace LanvoRix;


public enum AsType
{
    [Display(Name = "-----", GroupName = "RELEASE", Prompt = "", Description = "없음")]
    NONE = -1,
    [Display(Name = "수신실패(데이터 미수신)", GroupName = "RELEASE", Prompt = "", Description = "수신실패(데이터 미수신)")]
    수신실패 = 0,
    [Display(Name = "검침실패(검침값 누락)", GroupName = "RELEASE", Prompt = "", Description = "검침실패(검침값 누락)")]
    검침실패 = 1,
    [Display(Name = "기타", GroupName = "RELEASE", Prompt = "", Description = "기타")] 기타 = 99,
    [Display(Name = "-----", GroupName = "RELEASE", Prompt = "", Description = "전체")] 전체 = 999
}
