/*
 * Lists the ways a pager can move between pages, and each member has a Display attribute with a
 * Korean name and description and GroupName RELEASE. InitPage is first and so is zero.
 */
using System.ComponentModel.DataAnnotations;
namespace DorleZo;


public enum PageMoveType
{
    [Display(Name = "초기화", GroupName = "RELEASE", Prompt = "", Description = "초기화(첫 페이지로 이동)")]
    InitPage,

    [Display(Name = "첫 페이지", GroupName = "RELEASE", Prompt = "", Description = "첫 페이지로 이동")]
    FirstPage,

    [Display(Name = "마지막 페이지", GroupName = "RELEASE", Prompt = "", Description = "마지막 페이지로 이동")]
    LastPage,

    [Display(Name = "이전 페이지", GroupName = "RELEASE", Prompt = "", Description = "이전 페이지로 이동")]
    PreviousPage,

    [Display(Name = "다음 페이지", GroupName = "RELEASE", Prompt = "", Description = "다음 페이지로 이동")]
    NextPage,

    [Display(Name = "이전 단위 페이지", GroupName = "RELEASE", Prompt = "", Description = "이전 단위 페이지로 이동")]
    PreviousUnitPage,

    [Display(Name = "다음 단위 페이지", GroupName = "RELEASE", Prompt = "", Description = "다음 단위 페이지로 이동")]
    NextUnitPage,

    /// <summary>
    /// An enum member holds no page number, so DesignatedPage names only the kind of move and not
    /// its target.
    /// </summary>
    [Display(Name = "지정 페이지", GroupName = "RELEASE", Prompt = "", Description = "지정 페이지로 이동")]
    DesignatedPage,
}
