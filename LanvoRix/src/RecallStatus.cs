/*
 * Two states with explicit values 1 and 2 and matching Display Order; no member is 0, so
 * default(RecallStatus) matches none.
 */
using System.ComponentModel.DataAnnotations;

namespace LanvoRix;

public enum RecallStatus
{
    [Display(Name = "회수미확인", GroupName = "RELEASE", Prompt = "", Description = "회수미확인", Order = 1)]
    회수_미확인 = 1,
    [Display(Name = "회수완료", GroupName = "RELEASE", Prompt = "", Description = "회수완료", Order = 2)]
    회수_완료 = 2,
}
