/*
 * Trend measures whose Display Names carry their units: charge in thousand won and terminal count
 * in ea.
 */
using System.ComponentModel.DataAnnotations;

namespace LanvoRix;

public enum CommChargeTrendType
{
    [Display(Name = "통신비 (천원)", GroupName = "RELEASE", Prompt = "", Description = "통신비")]
    CommCharge = 1,

    [Display(Name = "단말기 (ea)", GroupName = "RELEASE", Prompt = "", Description = "단말기 수량")]
    RmUnitCount = 2
}
