using System;
using System.ComponentModel.DataAnnotations;

namespace LanvoRix;


/// <summary>
/// 북마크(즐겨찾기) 설정 상태
/// </summary>
[Flags]
public enum BookMarkStatus
{
    /// <summary>
    /// NO and YES are the saved states; interim bits 0x10 and 0x20 sit apart so they can be ORed
    /// with one. For example YES|INTERIM_REMOVE is 0x22.
    /// </summary>
    [Display(Name = "없음", GroupName = "RELEASE", Prompt = "", Description = "북마크 미설정")]
    NO = 1,

    [Display(Name = "저장", GroupName = "RELEASE", Prompt = "", Description = "북마크 설정되어 저장됨")]
    YES = 2,

    /// <summary>
    /// 중간 상태 : 북마크 추가
    /// </summary>
    [Display(Name = "추가", GroupName = "RELEASE", Prompt = "", Description = "북마크 지정을위해 선택함(저장은 안된 상태)")]
    INTERIM_ADD = 0x10,

    /// <summary>
    /// 중간 상태 : 북마크 삭제
    /// </summary>
    [Display(Name = "삭제", GroupName = "RELEASE", Prompt = "", Description = "북마크 삭제를위해 선택함(저장은 안된 상태)")]
    INTERIM_REMOVE = 0x20
}
