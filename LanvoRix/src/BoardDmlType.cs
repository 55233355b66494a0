/*
 * Registration kind for board or inquiry posts: request (0, the default) or processing (1).
 */
using System.ComponentModel.DataAnnotations;

namespace LanvoRix;


/// <summary>
/// 게시판/문의 구분
/// </summary>
public enum BoardDmlType
{
    [Display(Name = "요청등록", GroupName = "RELEASE", Prompt = "", Description = "요청등록")]
    요청등록 = 0,
    [Display(Name = "처리등록", GroupName = "RELEASE", Prompt = "", Description = "처리등록")]
    처리등록 = 1
}
