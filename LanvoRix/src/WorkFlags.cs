/*
 * Bit flags where each nonzero member owns one bit, so kinds combine with bitwise OR, e.g. 1 | 2
 * gives 3.
 */
using System;
using System.ComponentModel.DataAnnotations;

namespace LanvoRix
{
    [Flags]
    public enum WorkFlags
    {
        /// <summary>
        /// Zero means no bits are set, and HasFlag(NONE) is true for every value.
        /// </summary>
        [Display(Name = "-----", GroupName = "RELEASE", Prompt = "", Description = "없음")]
        NONE = 0,

        [Display(Name = "원격단말작업", GroupName = "RELEASE", Prompt = "", Description = "원격단말")]
        RM_UNIT_WORK = 1,

        [Display(Name = "계량기작업", GroupName = "RELEASE", Prompt = "", Description = "계량기작업")]
        METER_WORK = 2
    }
}
