/*
 * Work processing states numbered 0 to 3, bracketed by NONE at -1 and a member at 999, each
 * labelled through its Display attribute.
 */
using System.ComponentModel.DataAnnotations;

namespace LanvoRix
{
    /// <summary>
    /// 작업처리상태(없음포함)
    /// </summary>
    public enum WorkStatus
    {
        /// <summary>
        /// With NONE at -1, a field left at its default of 0 reads as 대기 rather than NONE.
        /// </summary>
        [Display(Name = "-----", GroupName = "RELEASE", Prompt = "", Description = "없음")]
        NONE = -1,

        [Display(Name = "대기", GroupName = "RELEASE", Prompt = "", Description = "대기")]
        대기 = 0,

        [Display(Name = "처리중", GroupName = "RELEASE", Prompt = "", Description = "처리중")]
        처리중 = 1,

        [Display(Name = "완료", GroupName = "RELEASE", Prompt = "", Description = "완료")]
        완료 = 2,

        [Display(Name = "처리불가", GroupName = "RELEASE", Prompt = "", Description = "처리불가")]
        처리불가 = 3,

        [Display(Name = "전체", GroupName = "RELEASE", Prompt = "", Description = "전체")]
        전체 = 999,
    }
}
