using System;
using System.ComponentModel.DataAnnotations;

namespace LanvoRix;

/// <summary>
/// 권한 타입 Enum<br/>
/// 다중 선택이 가능함
/// </summary>
[Flags]
public enum AuthorityType
{
    /// <summary>
    /// 슈퍼 관리자(시스템 개발사)
    /// </summary>
    [Display(Name = "슈퍼관리자", GroupName = "RELEASE", Prompt = "", Description = "슈퍼관리자()")]
    슈퍼관리자 = 0,

    /// <summary>
    /// 공공사업소 관리자(고객사)
    /// </summary>
    [Display(Name = "관리자", GroupName = "RELEASE", Prompt = "", Description = "관리자()")]
    관리자 = 1,

    /// <summary>
    /// 민간사업소 운영자(고객사)
    /// </summary>
    [Display(Name = "운영자", GroupName = "RELEASE", Prompt = "", Description = "운영자(사업소운영자)")]
    운영자 = 2,

    /// <summary>
    /// 검침원, 수도미터작업자(구축사, 민간위탁사, 유지보수사)
    /// </summary>
    [Display(Name = "현장작업자", GroupName = "RELEASE", Prompt = "", Description = "현장작업자(검침원, 수도미터작업자)")]
    현장작업자 = 3,

    /// <summary>
    /// Because of [Flags], values combine bitwise. ALL = 999 is a filter value, not the union of
    /// the roles.
    /// </summary>
    [Display(Name = "전체", GroupName = "RELEASE", Prompt = "", Description = "전체")] ALL = 999,

    [Display(Name = "Unknown", GroupName = "RELEASE", Prompt = "", Description = "Unknown")] Unknown = -1
}
