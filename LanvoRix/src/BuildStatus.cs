using System.ComponentModel.DataAnnotations;

namespace LanvoRix;


/// <summary>
/// 지방상수도 운영 상태 Enum (#ef2627)<br/>
/// 계획수립중 → 사업비대상 → 설치가능 : 주기진량계 → 설치가능 : 원격계량기 → 설치보류 / 설치완료 → AS점검
/// </summary>
public enum BuildStatus
{
    /// <summary>
    /// 선택 없음
    /// </summary>
    [Display(Name = "-----", GroupName = "RELEASE", Prompt = "", Description = "없음")]
    NONE = -3,
    
    /// <summary>
    /// 사업비 대상(설치가능 상태가 되기 전 상태)
    /// </summary>
    [Display(Name = "사업비대상", GroupName = "RELEASE", Prompt = "", Description = "사업비대상")]
    사업비대상 = -1,

    /// <summary>
    /// 실거리 5,000m 미만이거나 계량기 구경 동일 등의 사유로 계량기 교체대상이 아님
    /// </summary>
    [Display(Name = "교체대기", GroupName = "RELEASE", Prompt = "", Description = "교체대기")]
    교체대기 = 0,

    /// <summary>
    /// 설치가능 상태 : 주기진량계 단계
    /// </summary>
    [Display(Name = "설치가능", GroupName = "RELEASE", Prompt = "", Description = "설치가능")]
    설치가능 = 1,

    /// <summary>
    /// 이전 상태 : 설치가능
    /// </summary>
    [Display(Name = "설치보류", GroupName = "RELEASE", Prompt = "", Description = "설치보류")]
    설치보류 = 2,

    /// <summary>
    /// 설치가능 상태 : 원격계량기 단계
    /// </summary>
    [Display(Name = "설치완료", GroupName = "RELEASE", Prompt = "", Description = "설치완료")]
    설치완료 = 3,

    /// <summary>
    /// 설치완료 이전에 통신을 연속으로 3일 이상 미수신하거나 이상값 수신
    /// </summary>
    [Display(Name = "AS점검", GroupName = "RELEASE", Prompt = "", Description = "AS점검")]
    AS점검 = 4,

    /// <summary>
    /// 사업 변경으로 인한 계량기 교체대상 제외 : 교체대기, 설치가능 제외
    /// </summary>
    [Display(Name = "사업제외", GroupName = "RELEASE", Prompt = "", Description = "사업제외")]
    사업제외 = 5
}
