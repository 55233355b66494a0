using System.ComponentModel.DataAnnotations;

namespace LanvoRix;

/// <summary>
/// <para>항목타입: 매니퍼스트 공통코드 항목타입(CommonCodeType)</para>
/// <para>직접입력/연계입력</para>
/// </summary>
public enum CommonCodeType
{
    /// <summary>
    /// 항목타입(ItemType): 직접입력-0
    /// </summary>
    [System.ComponentModel.DataAnnotations.Display(Name = "직접입력", GroupName = "RELEASE", Prompt = "", Description = "직접입력()")]
    직접입력 = 0,

    /// <summary>
    /// 항목타입(ItemType): 연계입력-1
    /// </summary>
    [System.ComponentModel.DataAnnotations.Display(Name = "연계입력", GroupName = "RELEASE", Prompt = "", Description = "연계입력()")]
    연계입력 = 1,

    /// <summary>
    /// ALL at 999 is only a search choice for both item types, not a stored item type.
    /// </summary>
    [System.ComponentModel.DataAnnotations.Display(Name = "전체", GroupName = "RELEASE", Prompt = "", Description = "전체")]
    ALL = 999
}
