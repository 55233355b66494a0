/*
 * Lists the category filters for the remote meter management screen. Each member has a Display
 * Name used as a short label and a Description of what that category filters or analyses. The
 * category values run from 1 to 10, with a NONE value below them and an ALL value above them.
 */
using System.ComponentModel.DataAnnotations;

namespace LanvoRix;

/// <summary>
/// 원격검침기 관리 화면  카테고리 Fillter
/// </summary>
public enum ManagementCategoryFillter
{
    /// <summary>
    /// NONE (0) shows "-----" and has the description "미정의", so an unset filter never matches a
    /// real category.
    /// </summary>
    [Display(GroupName = "RELEASE", Name = "-----", Description = "미정의", Prompt = "")]
    NONE = 0,

    [Display(GroupName = "RELEASE", Name = "사업", Description = "사업 추진 현황 및 세부 진행 현황 분석", Prompt = "")] ByProject = 1,
    [Display(GroupName = "RELEASE", Name = "단말기업체", Description = "단말기업체 구분  필터링", Prompt = "")] ByCompany = 2,
    [Display(GroupName = "RELEASE", Name = "계량기 관리", Description = "계량기 교체/폐전 사업관리", Prompt = "")] ByMeterUnitCompany = 3,
    [Display(GroupName = "RELEASE", Name = "통신타입", Description = "통신타입 구분  필터링", Prompt = "")] ByCommunicationType = 4,
    [Display(GroupName = "RELEASE", Name = "프로토콜", Description = "프로토콜 구분  필터링", Prompt = "")] ByProtocol = 5,
    [Display(GroupName = "RELEASE", Name = "추진현황", Description = "관내 스마트 미터링(원격검침) 추진현황 분석", Prompt = "")] ByProgress = 6,
    [Display(GroupName = "RELEASE", Name = "사업현황", Description = "사업현황 구분 필터링", Prompt = "")] ByProjectStatus = 7,
    [Display(GroupName = "RELEASE", Name = "행정구역", Description = "행정구역 구분 필터링", Prompt = "")] ByAdminArea = 8,
    [Display(GroupName = "RELEASE", Name = "검침원", Description = "검침원 구분 필터링", Prompt = "")] ByMeterMan = 9,
    [Display(GroupName = "RELEASE", Name = "블록", Description = "블록 구분 필터링", Prompt = "")] ByBlock = 10,

    /// <summary>
    /// ALL is set to 999, well past the last category (10), so new categories can be added as 11,
    /// 12 and so on without reaching it.
    /// </summary>
    [Display(GroupName = "RELEASE", Name = "전체", Description = "전체", Prompt = "")] ALL = 999

} // end of enum ManagementCategoryFillter
