/*
 * Chooses between request date (요청일, 1) and processing date (처리일, 2). NONE, 0, is the default.
 */
using System.ComponentModel.DataAnnotations;

namespace LanvoRix;
public enum AsReqDateType
{
    [Display(Name = "-----", GroupName = "RELEASE", Prompt = "", Description = "없음")] NONE = 0,
    [Display(Name = "요청일", GroupName = "RELEASE", Prompt = "", Description = "요청일")] 요청일 = 1,
    [Display(Name = "처리일", GroupName = "RELEASE", Prompt = "", Description = "처리일")] 처리일 = 2
}
