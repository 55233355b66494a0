/*
 * Chooses which complaint date a search filters on, request date (1) or processing date (2), with
 * NONE as the zero default.
 */
using System.ComponentModel.DataAnnotations;

namespace LanvoRix;

public enum ComplaintReqDateType
{
    [System.ComponentModel.DataAnnotations.Display(Name = "-----", GroupName = "RELEASE", Prompt = "", Description = "없음")]
    NONE = 0,

    [System.ComponentModel.DataAnnotations.Display(Name = "요청일", GroupName = "RELEASE", Prompt = "", Description = "요청일")]
    요청일 = 1,
    [System.ComponentModel.DataAnnotations.Display(Name = "처리일", GroupName = "RELEASE", Prompt = "", Description = "처리일")]
    처리일 = 2
}
