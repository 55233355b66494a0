/*
 * Field picked for authority searches: name (0), target (1) or type (2), with ALL at 999 labelled
 * 전체.
 */
using System.ComponentModel.DataAnnotations;

namespace LanvoRix;


public enum AuthoritySearchType
{
    [Display(Name = "권한명", GroupName = "RELEASE", Prompt = "", Description = "권한명")] 권한명 = 0,
    [Display(Name = "권한대상", GroupName = "RELEASE", Prompt = "", Description = "권한대상")] 권한대상 = 1,
    [Display(Name = "권한타입", GroupName = "RELEASE", Prompt = "", Description = "권한타입")] 권한타입 = 2,
    [Display(Name = "전체", GroupName = "RELEASE", Prompt = "", Description = "전체")] ALL = 999
}
