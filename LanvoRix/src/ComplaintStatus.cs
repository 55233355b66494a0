/*
 * Tracks a complaint's handling state from waiting (0) through in progress and done to not
 * processable (3), with NONE at -1 and 전체 at 999.
 */
using System.ComponentModel.DataAnnotations;

namespace LanvoRix;

public enum ComplaintStatus
{
    /// <summary>
    /// NONE is -1, so default(ComplaintStatus) is 대기, and a zero-initialized field reads as
    /// waiting.
    /// </summary>
    [System.ComponentModel.DataAnnotations.Display(Name = "-----", GroupName = "RELEASE", Prompt = "", Description = "없음")]
    NONE = -1,

    [System.ComponentModel.DataAnnotations.Display(Name = "대기", GroupName = "RELEASE", Prompt = "", Description = "대기")]
    대기 = 0,
    [System.ComponentModel.DataAnnotations.Display(Name = "처리중", GroupName = "RELEASE", Prompt = "", Description = "처리중")]
    처리중 = 1,
    [System.ComponentModel.DataAnnotations.Display(Name = "완료", GroupName = "RELEASE", Prompt = "", Description = "완료")]
    완료 = 2,
    [System.ComponentModel.DataAnnotations.Display(Name = "처리불가", GroupName = "RELEASE", Prompt = "", Description = "처리불가")]
    처리불가 = 3,
    [System.ComponentModel.DataAnnotations.Display(Name = "전체", GroupName = "RELEASE", Prompt = "", Description = "전체")]
    전체 = 999
}
