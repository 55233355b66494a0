/*
 * Who an authority applies to: developer (0, the default), customer such as local government (1),
 * and builder, operator or maintenance companies (2). ALL is 999, and Unknown is -1, declared last
 * though it is the lowest value.
 */
using System.ComponentModel.DataAnnotations;

namespace LanvoRix;


public enum AuthorityTarget
{
    [Display(Name = "개발사", GroupName = "RELEASE", Prompt = "", Description = "개발사(기술지원)")] 개발사 = 0,
    [Display(Name = "고객사", GroupName = "RELEASE", Prompt = "", Description = "고객사(지자체)")] 고객사 = 1,
    [Display(Name = "업체", GroupName = "RELEASE", Prompt = "", Description = "업체(구축사/운영사/유지보수)")] 업체 = 2,
    [Display(Name = "전체", GroupName = "RELEASE", Prompt = "", Description = "전체")] ALL = 999,
    [Display(Name = "Unknown", GroupName = "RELEASE", Prompt = "", Description = "Unknown")] Unknown = -1
}
