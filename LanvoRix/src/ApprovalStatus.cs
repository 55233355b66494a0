/*
 * Approval filter: 승인 (approved) is 0 and so the default, 미승인 (not approved) is 1, and ALL is 999,
 * shown as "-----".
 */
using System.ComponentModel.DataAnnotations;

namespace LanvoRix;

public enum ApprovalStatus
{
    [Display(Name = "승인", GroupName = "RELEASE", Prompt = "", Description = "승인")]
    승인 = 0,
    [Display(Name = "미승인", GroupName = "RELEASE", Prompt = "", Description = "미승인")]
    미승인 = 1,
    [Display(Name = "-----", GroupName = "RELEASE", Prompt = "", Description = "전체")]
    ALL = 999
}
