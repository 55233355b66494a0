/*
 * Defines alarm notification categories. Each member's Display attribute supplies its label, and
 * every member shares the RELEASE group and an empty Prompt.
 */
using System.ComponentModel.DataAnnotations;

namespace NorveVio;

public enum MiniViewAlarmNotiCategory
{
    /// <summary>
    /// NONE has value 0, so it is the enum's default, and its label is a dash placeholder.
    /// </summary>
    [Display(Name = "---", GroupName = "RELEASE", Prompt = "", Description = "없음")]
    NONE,

    [Display(Name = "AS기간만료", GroupName = "RELEASE", Prompt = "", Description = "AS기간만료")]
    AS기간만료,

    [Display(Name = "단말기약정만료", GroupName = "RELEASE", Prompt = "", Description = "단말기약정만료")]
    단말기약정만료,

    /// <summary>
    /// The identifier uses underscores where the label has spaces and parentheses.
    /// </summary>
    [Display(Name = "통신관리 통신급등락(일별)", GroupName = "RELEASE", Prompt = "", Description = "통신관리 통신급등락(일별)")]
    통신관리_통신급등락_일별,

    [Display(Name = "통신관리 통신급등락(시별)", GroupName = "RELEASE", Prompt = "", Description = "통신관리 통신급등락(시별)")]
    통신관리_통신급등락_시별,

    [Display(Name = "단말기자산관리", GroupName = "RELEASE", Prompt = "", Description = "단말기자산관리")]
    단말기자산관리,

    [Display(Name = "경보이상알람분석", GroupName = "RELEASE", Prompt = "", Description = "경보이상알람분석")]
    경보이상알람분석,

    [Display(Name = "AS요청", GroupName = "RELEASE", Prompt = "", Description = "AS요청")]
    AS요청,
}
