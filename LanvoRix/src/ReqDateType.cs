/*
 * Date kinds NONE = 0, 요청일 = 1 and 처리일 = 2; each Display Name is a longer 일시 label than its
 * Description.
 */
using System.ComponentModel.DataAnnotations;

namespace LanvoRix;

public enum ReqDateType
{
    [Display(Name = "-----", GroupName = "RELEASE", Prompt = "", Description = "없음")]
    NONE,

    [Display(Name = "작업요청 일시", GroupName = "RELEASE", Prompt = "", Description = "요청일")]
    요청일,

    [Display(Name = "작업처리 일시", GroupName = "RELEASE", Prompt = "", Description = "처리일")]
    처리일,
}
