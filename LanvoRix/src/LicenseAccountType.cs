using System.ComponentModel.DataAnnotations;

namespace LanvoRix;

/// <summary>
/// 라이센스 계정 키 종류 (접속 경로)
/// </summary>
public enum LicenseAccountType
{
    /// <summary>
    /// PC 클라이언트 계정
    /// </summary>
    [Display(GroupName = "RELEASE", Name = "PC Client", Description = "PC Client (PC 접속 계정)", Prompt = "")]
    Client = 0,

    /// <summary>
    /// 모바일 앱 클라이언트 계정 (접속 경로: mobile-android, mobile-ios)
    /// </summary>
    [Display(GroupName = "RELEASE", Name = "Mobile App", Description = "Mobile App (모바일 접속 계정)", Prompt = "")]
    MobileApp = 1,

} // end of enum LicenseAccountType
