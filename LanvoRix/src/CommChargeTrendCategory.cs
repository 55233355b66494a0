/*
 * Communication-charge trend groupings by comm type, unit-price item or device status. Every
 * member carries GroupName 없음 and Description 미등록.
 */
using System.ComponentModel.DataAnnotations;

namespace LanvoRix;

public enum CommChargeTrendCategory
{
    [Display(Name = "통신타입별", GroupName = "없음", Prompt = "", Description = "미등록")]
    통신타입별 = 0,

    [Display(Name = "단가품목별", GroupName = "없음", Prompt = "", Description = "미등록")]
    단가품목별 = 1,

    [Display(Name = "기기상태별", GroupName = "없음", Prompt = "", Description = "미등록")]
    기기상태별 = 2
}
