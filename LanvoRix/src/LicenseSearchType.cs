using System.ComponentModel.DataAnnotations;

namespace LanvoRix;

/// <summary>
/// 유지보수 검색 조건 (전체 / 기간선택)
/// </summary>
public enum LicenseSearchType
{
    /// <summary>
    /// 전체 (모든 유지보수 정보)
    /// </summary>
    [Display(GroupName = "RELEASE", Name = "전체", Description = "전체", Prompt = "")]
    전체 = 0,

    /// <summary>
    /// 기간선택 (사업연도 기준 필터링)
    /// </summary>
    [Display(GroupName = "RELEASE", Name = "기간선택", Description = "기간선택 (사업연도 기준)", Prompt = "")]
    기간선택 = 1,

} // end of enum LicenseSearchType
