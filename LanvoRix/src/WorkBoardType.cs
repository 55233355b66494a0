/*
 * Work board entry types with contiguous values 0 to 4 and one outlying value, 999; each Display
 * attribute supplies the member's label and description.
 */
using System.ComponentModel.DataAnnotations;

namespace LanvoRix
{
    /// <summary>
    /// 공유업무타입
    /// </summary>
    public enum WorkBoardType
    {
        [Display(Name = "회의록", GroupName = "RELEASE", Prompt = "", Description = "업무게시판 타입(회의록)")]
        회의록 = 0,

        [Display(Name = "협약서", GroupName = "RELEASE", Prompt = "", Description = "업무게시판 타입(협약서)")]
        협약서 = 1,

        [Display(Name = "계약서", GroupName = "RELEASE", Prompt = "", Description = "업무게시판 타입(계약서)")]
        계약서 = 2,

        [Display(Name = "참고사항", GroupName = "RELEASE", Prompt = "", Description = "업무게시판 타입(참고사항)")]
        참고사항 = 3,

        [Display(Name = "기타자료", GroupName = "RELEASE", Prompt = "", Description = "업무게시판 타입(기타자료)")]
        기타자료 = 4,

        /// <summary>
        /// 999 stays outside the 0 to 4 run, so appending a type numbered 5 does not collide with
        /// this member.
        /// </summary>
        [Display(Name = "전체", GroupName = "RELEASE", Prompt = "", Description = "전체")]
        전체 = 999,
    }
}
