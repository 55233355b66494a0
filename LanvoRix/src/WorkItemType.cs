/*
 * Work item categories numbered 0 to 5, with NONE at -1 and one member at 999; each member's
 * Display attribute gives its label.
 */
using System.ComponentModel.DataAnnotations;

namespace LanvoRix
{
    /// <summary>
    /// 작업항목유형(없음포함)
    /// </summary>
    public enum WorkItemType
    {
        /// <summary>
        /// Because NONE is -1, an unassigned field's default of 0 reads as 작업요청, not NONE.
        /// </summary>
        [Display(Name = "-----", GroupName = "RELEASE", Prompt = "", Description = "없음")]
        NONE = -1,

        [Display(Name = "작업요청", GroupName = "RELEASE", Prompt = "", Description = "작업요청")]
        작업요청 = 0,

        [Display(Name = "현장확인", GroupName = "RELEASE", Prompt = "", Description = "현장확인")]
        현장확인 = 1,

        [Display(Name = "업무보고", GroupName = "RELEASE", Prompt = "", Description = "업무보고")]
        업무보고 = 2,

        [Display(Name = "업무문의", GroupName = "RELEASE", Prompt = "", Description = "업무문의")]
        업무문의 = 3,

        [Display(Name = "업무참고", GroupName = "RELEASE", Prompt = "", Description = "업무참고")]
        업무참고 = 4,

        [Display(Name = "기타", GroupName = "RELEASE", Prompt = "", Description = "기타")]
        기타 = 5,

        /// <summary>
        /// 999 lies outside the 0 to 5 run, which leaves room to append further categories.
        /// </summary>
        [Display(Name = "전체", GroupName = "RELEASE", Prompt = "", Description = "전체")]
        전체 = 999,
    }
}
