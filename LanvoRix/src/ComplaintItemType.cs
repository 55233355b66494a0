/*
 * Lists the complaint item categories 0–4, with NONE at -1 and 전체 (all) at 999, each labelled by a
 * Display attribute.
 */
using System.ComponentModel.DataAnnotations;

namespace LanvoRix;

public enum ComplaintItemType
{
    /// <summary>
    /// Because NONE is -1, default(ComplaintItemType) is 업무보고 (0). An unset field therefore reads
    /// as a real category rather than NONE.
    /// </summary>
    [System.ComponentModel.DataAnnotations.Display(Name = "-----", GroupName = "RELEASE", Prompt = "", Description = "없음")]
    NONE = -1,

    [System.ComponentModel.DataAnnotations.Display(Name = "업무보고", GroupName = "RELEASE", Prompt = "", Description = "업무보고")]
    업무보고 = 0,
    [System.ComponentModel.DataAnnotations.Display(Name = "정보전달", GroupName = "RELEASE", Prompt = "", Description = "정보전달")]
    정보전달 = 1,
    [System.ComponentModel.DataAnnotations.Display(Name = "작업요청", GroupName = "RELEASE", Prompt = "", Description = "작업요청")]
    작업요청 = 2,
    [System.ComponentModel.DataAnnotations.Display(Name = "업무문의", GroupName = "RELEASE", Prompt = "", Description = "업무문의")]
    업무문의 = 3,
    [System.ComponentModel.DataAnnotations.Display(Name = "기타참고", GroupName = "RELEASE", Prompt = "", Description = "기타참고")]
    기타참고 = 4,
    [System.ComponentModel.DataAnnotations.Display(Name = "전체", GroupName = "RELEASE", Prompt = "", Description = "전체")]
    전체 = 999
}
