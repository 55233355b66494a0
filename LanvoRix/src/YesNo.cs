/*
 * Two-choice enum with NO at 0 and YES at 1, so a 0/1 integer casts straight to the matching
 * member.
 */
using System.ComponentModel.DataAnnotations;

namespace LanvoRix
{
    /// <summary>
    /// 네/아니오
    /// </summary>
    public enum YesNo
    {
        [Display(Name = "아니오", GroupName = "RELEASE", Prompt = "", Description = "NO")]
        NO = 0,

        [Display(Name = "네", GroupName = "RELEASE", Prompt = "", Description = "YES")]
        YES = 1,
    }
}
