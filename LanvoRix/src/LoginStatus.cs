using System.ComponentModel.DataAnnotations;

namespace LanvoRix;

/// <summary>
///  로그인 상태
/// </summary>
public enum LoginStatus
{
    /// <summary>
    ///  미정의
    /// </summary>
    [Display(GroupName = "RELEASE", Name = "미정의", Description = "미정의", Prompt = "")] 미정의 = 0,
    /// <summary>
    ///  로그인
    /// </summary>
    [Display(GroupName = "RELEASE", Name = "로그인", Description = "로그인", Prompt = "")] 로그인 = 1,
    /// <summary>
    ///  로그아웃
    /// </summary> 
    [Display(GroupName = "RELEASE", Name = "로그아웃", Description = "로그아웃", Prompt = "")] 로그아웃 = 2,
    /// <summary>
    ///  인증실패
    /// </summary>
    [Display(GroupName = "RELEASE", Name = "인증실패", Description = "인증실패", Prompt = "")] 인증실패 = 3,
    /// <summary>
    ///  잠김
    /// </summary>
    [Display(GroupName = "RELEASE", Name = "잠김", Description = "잠김", Prompt = "")] 잠김 = 4,
}
