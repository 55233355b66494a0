/*
 * Three year positions ordered 0, 1 and 2 as previous, target and next, so adding 1 to a value
 * steps to the following position.
 */
using System.ComponentModel.DataAnnotations;

namespace LanvoRix
{
    public enum YearType
    {
        [Display(Name = "PreviousYear", GroupName = "없음", Prompt = "", Description = "전년도")]
        PreviousYear = 0,

        [Display(Name = "TargetYear", GroupName = "없음", Prompt = "", Description = "검색년도")]
        TargetYear = 1,

        [Display(Name = "NextYear", GroupName = "없음", Prompt = "", Description = "다음년도")]
        NextYear = 2,
    }
}
