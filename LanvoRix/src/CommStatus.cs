/*
 * Names the three dashboard rate views, with implicit values 0, 1 and 2 in declaration order. Each
 * member's Display attribute repeats the member name as both Name and Description.
 */
using System.Text.Json.Serialization;
using System.ComponentModel.DataAnnotations;

namespace LanvoRix;

/// <summary>
/// <para>대시보드 각종 통신율 보기</para>
/// <para>(수신율, 검침율, 품질 통신율)</para>
/// </summary>
public enum CommStatus
{
    [System.ComponentModel.DataAnnotations.Display(Name = "수신율", GroupName = "RELEASE", Prompt = "", Description = "수신율")]
    수신율,
    [System.ComponentModel.DataAnnotations.Display(Name = "검침율", GroupName = "RELEASE", Prompt = "", Description = "검침율")]
    검침율,
    [System.ComponentModel.DataAnnotations.Display(Name = "통신율", GroupName = "RELEASE", Prompt = "", Description = "통신율")]
    통신율
}
