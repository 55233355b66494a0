/*
 * Three-way selector with NONE at 0, so an unset field defaults to NONE; the two other members
 * take 1 and 2.
 */
using System.ComponentModel.DataAnnotations;

namespace LanvoRix;
/// <summary>
/// 작업이력 구분(금일/직전)
/// </summary>
public enum WorkHistory
{
    [Display(Name = "해당없음", GroupName = "RELEASE", Prompt = "", Description = "해당없음")]
    NONE = 0,

    [Display(Name = "금일", GroupName = "RELEASE", Prompt = "", Description = "금일")]
    금일 = 1,

    [Display(Name = "직전", GroupName = "RELEASE", Prompt = "", Description = "직전")]
    직전 = 2,
}
