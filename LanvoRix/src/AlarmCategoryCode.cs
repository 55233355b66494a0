/*
 * Holds a single placeholder member, NONE as 0, labelled 없음 (none).
 */
using System.ComponentModel.DataAnnotations;

namespace LanvoRix;


public enum AlarmCategoryCode
{
    [Display(Name = "없음", GroupName = "RELEASE", Prompt = "", Description = "없음")] NONE = 0,
}
