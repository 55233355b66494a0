using System.ComponentModel.DataAnnotations;

namespace LanvoRix;

/// <summary>
///  로그인 종류
/// </summary>
public enum LoginType
{
    /// <summary>
    ///  미정의
    /// </summary>
    [Display(GroupName = "RELEASE", Name = "미정의", Description = "미정의", Prompt = "")]
    미정의 = 0,

    /// <summary>
    ///  신규로그인
    /// </summary>
    [Display(GroupName = "RELEASE", Name = "신규로그인", Description = "신규로그인", Prompt = "")] 신규로그인 = 1,
    /// <summary>
    ///  재로그인
    /// </summary>
    [Display(GroupName = "RELEASE", Name = "재로그인", Description = "재로그인", Prompt = "")] 재로그인 = 2
}
