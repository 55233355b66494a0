/*
 * Lists message box icon kinds, and each member has a Display attribute with a Korean name and
 * description, GroupName RELEASE and an empty Prompt.
 */
using System.ComponentModel.DataAnnotations;
namespace DorleZo;


public enum MessageBoxIconType
{
    [Display(Name = "없음", GroupName = "RELEASE", Prompt = "", Description = "없음")]
    NONE,

    [Display(Name = "경고", GroupName = "RELEASE", Prompt = "", Description = "경고")]
    ALERT,

    [Display(Name = "주의", GroupName = "RELEASE", Prompt = "", Description = "주의")]
    WARN,

    [Display(Name = "알림", GroupName = "RELEASE", Prompt = "", Description = "알림")]
    INFO,

    [Display(Name = "저장", GroupName = "RELEASE", Prompt = "", Description = "저장")]
    SAVE,

    [Display(Name = "삭제", GroupName = "RELEASE", Prompt = "", Description = "삭제")]
    DELETE,

    [Display(Name = "엑셀", GroupName = "RELEASE", Prompt = "", Description = "엑셀 내보내기")]
    EXCEL,

    /// <summary>
    /// Values are implicit: NONE is 0, EXCEL is 6 and CUSTOM_IMAGE is 7.
    /// </summary>
    [Display(Name = "사용자 이미지", GroupName = "RELEASE", Prompt = "", Description = "사용자 이미지")]
    CUSTOM_IMAGE,
}
