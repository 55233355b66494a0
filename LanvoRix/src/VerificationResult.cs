/*
 * Two-state result enum; each member's Display attribute carries its label, with GroupName RELEASE
 * and an empty Prompt.
 */
using System.ComponentModel.DataAnnotations;

namespace LanvoRix
{
    // 품질검사 결과 (트리거)
    public enum VerificationResult
    {
        [Display(Name = "정상", GroupName = "RELEASE", Prompt = "", Description = "정상")]
        정상 = 0,

        [Display(Name = "비정상", GroupName = "RELEASE", Prompt = "", Description = "비정상")]
        비정상 = 1,
    }
}
