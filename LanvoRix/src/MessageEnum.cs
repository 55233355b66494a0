/*
 * Declares message template kinds and message kinds, the latter labelled by Display attributes
 * under GroupName RELEASE.
 */
using System.ComponentModel.DataAnnotations;

namespace LanvoRix;

#region 화면기능 메뉴

public enum MessageTemplateType
{
    /// <summary>
    /// Implicit numbering gives 0, 1 and 2, then 작업요청 jumps to 4, so no member has value 3.
    /// </summary>
    검침값알림, 단수공지, 시스템알림, 작업요청 = 4,
    알람현황 = 5, 
    공용AS현황 = 6
}
public enum MessageType
{
    //:Release버전
    [Display(Name = "NONE", GroupName = "RELEASE", Prompt = "", Description = "NONE")]
    NONE = 0,
    [Display(Name = "헬쓰체크", GroupName = "RELEASE", Prompt = "", Description = "헬쓰체크")]
    헬쓰체크 = 1,
    [Display(Name = "검침값", GroupName = "RELEASE", Prompt = "", Description = "검침값")]
    검침값 = 2,
    [Display(Name = "알림", GroupName = "RELEASE", Prompt = "", Description = "알림")]
    알림 = 3,
    [Display(Name = "공지", GroupName = "RELEASE", Prompt = "", Description = "공지")]
    공지 = 4,
}

#endregion
