/*
 * Results of checking an uploaded change list. NONE is 0, and 1–5 are failure reasons: duplicate,
 * not an asset, unused, discarded or cancelled, and other. 확인성공 (check passed) comes last at 6.
 */
using System.ComponentModel.DataAnnotations;

namespace LanvoRix;

//유효의 의미 : 사용 단말
public enum ChangeUploadValidStatus
{
    [Display(Name = "-----", GroupName = "RELEASE", Prompt = "", Description = "없음")] NONE = 0,
    [Display(Name = "중복목록", GroupName = "RELEASE", Prompt = "", Description = "중복목록")] 중복목록 = 1,
    [Display(Name = "자산아님", GroupName = "RELEASE", Prompt = "", Description = "자산아님")] 자산아님 = 2,
    /// <summary>
    /// The member name 사용_비사용단말 is longer than its label 비사용단말.
    /// </summary>
    [Display(Name = "비사용단말", GroupName = "RELEASE", Prompt = "", Description = "비사용단말")] 사용_비사용단말 = 3,
    [Display(Name = "폐기/해지단말", GroupName = "RELEASE", Prompt = "", Description = "폐기/해지단말")] 폐기_해지단말 = 4,
    [Display(Name = "기타오류", GroupName = "RELEASE", Prompt = "", Description = "기타오류")] 기타오류 = 5,
    [Display(Name = "확인성공", GroupName = "RELEASE", Prompt = "", Description = "확인성공")] 확인성공 = 6
}
