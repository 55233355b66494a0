/*
 * Declares three enums of fixed integer codes. Two attach DataAnnotations Display attributes whose
 * Name gives each member a label and reserve 999 for a catch-all entry; the dialog button enum has
 * no attributes.
 */
using System.ComponentModel.DataAnnotations;

namespace LanvoRix
{
    public enum DeliveryMethod 
    {
        [Display(Name = "설치도", GroupName = "RELEASE", Prompt = "", Description = "설치도")]
        설치도 = 0,
        [Display(Name = "하차도", GroupName = "RELEASE", Prompt = "", Description = "하차도")]
        하차도 = 1,

        /// <summary>
        /// 999 keeps the catch-all entry well clear of the real codes 0 and 1.
        /// </summary>
        [Display(Name = "---", GroupName = "RELEASE", Prompt = "", Description = "---")]
        전체 = 999,
    };
    public enum DataOutStatus
    {
        [Display(Name = "출력 미완료", GroupName = "RELEASE", Prompt = "", Description = "출력 미완료")]
        출력_미완료 = 0,
        [Display(Name = "출력완료", GroupName = "RELEASE", Prompt = "", Description = "출력완료")]
        출력_완료 = 1,

        [Display(Name = "-----", GroupName = "RELEASE", Prompt = "", Description = "전체")]
        ALL = 999,
    }
    public enum DialogButtonType
    {
        NONE = 0,
        OK_APPLY_CANCEL = 1,
        OK_CANCEL = 2,
        OK = 3,
        YESNO = 4,
        YES = 5,
        GRANT_DENY_CANCEL = 6,
        GRANT_DENY = 7,
        CLOSE = 8,
    };
}
