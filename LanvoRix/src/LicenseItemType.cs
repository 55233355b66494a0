using System.ComponentModel.DataAnnotations;

namespace LanvoRix;

/// <summary>
/// 라이센스 품목 종류
/// </summary>
public enum LicenseItemType
{
    /// <summary>
    /// 알 수 없는 품목
    /// </summary>
    [Display(GroupName = "RELEASE", Name = "-----", Description = "알 수 없는 품목", Prompt = "")]
    NONE = 0,

    /// <summary>
    /// 메인 모듈 (PC 메인 애플리케이션)
    /// </summary>
    [Display(GroupName = "RELEASE", Name = "메인모듈", Description = "메인모듈 (PC)", Prompt = "")]
    메인모듈 = 1,

    /// <summary>
    /// 원격 모듈 (PC 원격 검침 서비스)
    /// </summary>
    [Display(GroupName = "RELEASE", Name = "원격모듈", Description = "원격모듈 (PC)", Prompt = "")]
    원격모듈 = 2,

    /// <summary>
    /// 빌더 모듈 (PC 빌더 도구)
    /// </summary>
    [Display(GroupName = "RELEASE", Name = "빌더모듈", Description = "빌더모듈 (PC)", Prompt = "")]
    빌더모듈 = 3,

    /// <summary>
    /// 확장 모듈 (PC 확장 기능)
    /// </summary>
    [Display(GroupName = "RELEASE", Name = "확장모듈", Description = "확장모듈 (PC)", Prompt = "")]
    확장모듈 = 4,

    /// <summary>
    /// 기물관리 모듈 (PC 기물 관리)
    /// </summary>
    [Display(GroupName = "RELEASE", Name = "기물관리모듈", Description = "기물관리모듈 (PC)", Prompt = "")]
    기물관리모듈 = 5,

    /// <summary>
    /// 모바일 앱 (Android/iOS 공용)
    /// </summary>
    [Display(GroupName = "RELEASE", Name = "Mobile App", Description = "Mobile App (모바일)", Prompt = "")]
    MobileApp = 6,

    /// <summary>
    /// 복지 모듈 (PC 복지 관리)
    /// </summary>
    [Display(GroupName = "RELEASE", Name = "복지모듈", Description = "복지모듈 (PC)", Prompt = "")]
    복지모듈 = 7,

    /// <summary>
    /// 일반 클라이언트 (PC)
    /// </summary>
    [Display(GroupName = "RELEASE", Name = "Client", Description = "Client (PC)", Prompt = "")]
    Client = 8,

    /// <summary>
    /// 무상기간 (유지보수 정보 전용)
    /// </summary>
    [Display(GroupName = "RELEASE", Name = "무상기간", Description = "무상기간 (유지보수 품목 전용)", Prompt = "")]
    무상기간 = 9,

} // end of enum LicenseItemType
