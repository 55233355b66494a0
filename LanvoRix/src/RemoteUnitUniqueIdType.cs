/*
 * NONE is pinned at -1, so the implicit values run 일련번호 = 0, IMEI_UUID = 1, EntityID = 2 and CTN =
 * 3.
 */
using System.ComponentModel.DataAnnotations;

namespace LanvoRix;

public enum RemoteUnitUniqueIdType
{
    [Display(Name = "-----", GroupName = "RELEASE", Prompt = "", Description = "없음")]
    NONE = -1,

    /// <summary>
    /// Because 일련번호 is 0, default(RemoteUnitUniqueIdType) is 일련번호, not NONE.
    /// </summary>
    [Display(Name = "일련번호", GroupName = "RELEASE", Prompt = "", Description = "일련번호")]
    일련번호,

    [Display(Name = "IMEI/UUID", GroupName = "RELEASE", Prompt = "", Description = "IMEI/UUID")]
    IMEI_UUID,
    [Display(Name = "EntityID/TargetSeq", GroupName = "RELEASE", Prompt = "", Description = "EntityID/TargetSeq")]
    EntityID,

    [Display(Name = "CTN", GroupName = "RELEASE", Prompt = "", Description = "CTN")]
    CTN,
}
