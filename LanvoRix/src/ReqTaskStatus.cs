using System.ComponentModel.DataAnnotations;

namespace LanvoRix;

/// <summary>
/// Explicit values keep NONE at -1 and 요청 at 0, so 요청 is the default. 승인 and 거절 follow as 1 and 2.
/// </summary>
public enum ReqTaskStatus
{
    [Display(Name = "-----", GroupName = "RELEASE", Prompt = "", Description = "미정의")]
    NONE         = -1,
    [Display(Name = "요청", GroupName = "RELEASE", Prompt = "", Description = "요청")]
    요청         = 0,
    [Display(Name = "승인", GroupName = "RELEASE", Prompt = "", Description = "승인")]
    승인         = 1,
    [Display(Name = "거절", GroupName = "RELEASE", Prompt = "", Description = "거절")]
    거절         = 2,

    /// <summary>
    /// 전체 sits at 999, apart from the state values, so states added from 3 up do not collide with
    /// it.
    /// </summary>
    [Display(Name = "전체", GroupName = "RELEASE", Prompt = "", Description = "전체")]
    전체         = 999,
}
