/*
 * Declares enumerations whose members mostly carry DataAnnotations Display attributes holding
 * Name, GroupName, Prompt and Description text for each value. DisplayAttrType is a flags enum
 * with one bit for each of those four Display properties. Several enums use Korean identifiers,
 * which are legal C# names, and their Display text repeats them.
 */
using System;

namespace LanvoRix
{
    /// <summary>
    /// Each member is a single distinct bit, so selections combine with bitwise OR; for example
    /// NAME | PROMPT gives 1 + 4 = 5, and testing that value against DESCRIPTION with &amp; yields
    /// 0.
    /// </summary>
    [Flags]
    public enum DisplayAttrType
    {
        NAME = 1,
        GROUPNAME = 2,
        PROMPT = 4,
        DESCRIPTION = 8,
        ALL = 15, // 2⁰ + 2¹ + 2² + 2³
    }

    /// <summary>
    /// Values run contiguously from 0 to 4, so a cast from an int in that range always maps to a
    /// declared member.
    /// </summary>
    public enum DrawItemType
    {
        [System.ComponentModel.DataAnnotations.Display(Name = "선", GroupName = "RELEASE", Prompt = "", Description = "선 그리기")]
        LINE = 0,
        [System.ComponentModel.DataAnnotations.Display(Name = "사각형", GroupName = "RELEASE", Prompt = "", Description = "사각형 그리기")]
        RECT = 1,
        [System.ComponentModel.DataAnnotations.Display(Name = "원", GroupName = "RELEASE", Prompt = "", Description = "원 그리기")]
        ELLIPSE = 2,
        [System.ComponentModel.DataAnnotations.Display(Name = "POLYLINE", GroupName = "RELEASE", Prompt = "", Description = "POLYLINE 그리기")]
        POLYLINE = 3,
        [System.ComponentModel.DataAnnotations.Display(Name = "다각형", GroupName = "RELEASE", Prompt = "", Description = "다각형 그리기")]
        POLYGON = 4,
    }

    /// <summary>
    /// 전체 is 999, well apart from the contiguous 0 to 4, so a range check for a concrete type such
    /// as 1 through 4 leaves it out. It shares the Name "-----" with NONE, so only the value or the
    /// Description tells the two apart.
    /// </summary>
    public enum DisplayType
    {
        [System.ComponentModel.DataAnnotations.Display(Name = "-----", GroupName = "RELEASE", Prompt = "", Description = "미지정")]
        NONE = 0,
        [System.ComponentModel.DataAnnotations.Display(Name = "표시형", GroupName = "RELEASE", Prompt = "", Description = "표시형")]
        표시형 = 1,
        [System.ComponentModel.DataAnnotations.Display(Name = "매립형", GroupName = "RELEASE", Prompt = "", Description = "매립형")]
        매립형 = 2,
        [System.ComponentModel.DataAnnotations.Display(Name = "무선형", GroupName = "RELEASE", Prompt = "", Description = "무선형")]
        무선형 = 3,
        [System.ComponentModel.DataAnnotations.Display(Name = "일체형", GroupName = "RELEASE", Prompt = "", Description = "일체형")]
        일체형 = 4,

        [System.ComponentModel.DataAnnotations.Display(Name = "-----", GroupName = "RELEASE", Prompt = "", Description = "전체")]
        전체 = 999,
    }

    /// <summary>
    /// GroupName here is "없음" rather than the "RELEASE" used by every other enum in this file, so
    /// grouping by GroupName separates these two members from the rest.
    /// </summary>
    public enum DisposalStatus
    {
        [System.ComponentModel.DataAnnotations.Display(Name = "불용", GroupName = "없음", Prompt = "", Description = "폐기처리_불용")]
        불용 = 0,
        [System.ComponentModel.DataAnnotations.Display(Name = "분실", GroupName = "없음", Prompt = "", Description = "폐기처리_분실")]
        분실 = 1,
    }

    public enum DivisionSearchType
    {
        [System.ComponentModel.DataAnnotations.Display(Name = "사업소명", GroupName = "RELEASE", Prompt = "", Description = "사업소명")]
        사업소명 = 0,
        [System.ComponentModel.DataAnnotations.Display(Name = "사업소설명", GroupName = "RELEASE", Prompt = "", Description = "사업소설명")]
        사업소설명 = 1,
    }

    /// <summary>
    /// NONE is 0, so it is the value of any field of this type that was never assigned; the other
    /// members run contiguously from 1 to 9.
    /// </summary>
    public enum DialogReturnType
    {
        [System.ComponentModel.DataAnnotations.Display(Name = "없음", GroupName = "RELEASE", Prompt = "", Description = "없음")]
        NONE = 0,

        [System.ComponentModel.DataAnnotations.Display(Name = "확인", GroupName = "RELEASE", Prompt = "", Description = "확인")]
        OK = 1,

        [System.ComponentModel.DataAnnotations.Display(Name = "취소", GroupName = "RELEASE", Prompt = "", Description = "취소")]
        CANCEL = 2,

        [System.ComponentModel.DataAnnotations.Display(Name = "적용", GroupName = "RELEASE", Prompt = "", Description = "적용")]
        APPLY = 3,

        [System.ComponentModel.DataAnnotations.Display(Name = "네", GroupName = "RELEASE", Prompt = "", Description = "네")]
        YES = 4,

        [System.ComponentModel.DataAnnotations.Display(Name = "아니오", GroupName = "RELEASE", Prompt = "", Description = "아니오")]
        NO = 5,

        [System.ComponentModel.DataAnnotations.Display(Name = "승인", GroupName = "RELEASE", Prompt = "", Description = "승인")]
        GRANT = 6,

        [System.ComponentModel.DataAnnotations.Display(Name = "거부", GroupName = "RELEASE", Prompt = "", Description = "거부")]
        DENY = 7,

        [System.ComponentModel.DataAnnotations.Display(Name = "삭제", GroupName = "RELEASE", Prompt = "", Description = "삭제")]
        DELETE = 8,

        [System.ComponentModel.DataAnnotations.Display(Name = "닫기", GroupName = "RELEASE", Prompt = "", Description = "닫기")]
        CLOSE = 9,
    }
}
