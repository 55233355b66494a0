/*
 * Two work kinds at 0 and 1, with NONE at -1, so an uninitialised field defaults to 단말작업 rather
 * than NONE.
 */
using System.ComponentModel.DataAnnotations;

namespace LanvoRix
{
    /// <summary>
    /// 작업유형(없음포함)
    /// </summary>
    public enum WorkType
    {
        [Display(Name = "-----", GroupName = "RELEASE", Prompt = "", Description = "없음")]
        NONE = -1,

        [Display(Name = "단말작업", GroupName = "RELEASE", Prompt = "", Description = "단말작업")]
        단말작업 = 0,

        [Display(Name = "계량기작업", GroupName = "RELEASE", Prompt = "", Description = "계량기작업")]
        계량기작업 = 1,
    }
}
