/*
 * Chooses the company-type search field: company name (0) or carrier (1). These values do not line
 * up with CompanySearchType's.
 */
using System.ComponentModel.DataAnnotations;

namespace LanvoRix;

public enum CompanyTypeSearchType
{
    [System.ComponentModel.DataAnnotations.Display(Name = "업체명", GroupName = "RELEASE", Prompt = "", Description = "업체명")]
    업체명 = 0,
    [System.ComponentModel.DataAnnotations.Display(Name = "통신사", GroupName = "RELEASE", Prompt = "", Description = "통신사")]
    통신사 = 1
}
