/*
 * Chooses the company search field: equipment type (0) or company name (1). CompanyTypeSearchType
 * gives company name the value 0 instead.
 */
using System.ComponentModel.DataAnnotations;

namespace LanvoRix;

public enum CompanySearchType
{
    [System.ComponentModel.DataAnnotations.Display(Name = "장비타입", GroupName = "RELEASE", Prompt = "", Description = "장비타입")]
    장비타입 = 0,
    [System.ComponentModel.DataAnnotations.Display(Name = "업체명", GroupName = "RELEASE", Prompt = "", Description = "업체명")]
    업체명 = 1
}
