using System.ComponentModel.DataAnnotations;

namespace LanvoRix;

/// <summary>
/// Explicit values 업체 = 1 and 지자체 = 2; with no member at 0, default(RequestTargetType) matches
/// none.
/// </summary>
public enum RequestTargetType
{
    [Display(Name = "업체", GroupName = "RELEASE", Prompt = "", Description = "업체(단말기/계량기)")]
    업체 = 1,
    [Display(Name = "지자체", GroupName = "RELEASE", Prompt = "", Description = "지자체(고객)")]
    지자체 = 2,
}
