/*
 * Over-rate bands by label, with the lower bound exclusive and the upper inclusive. Exactly 130%
 * falls in BETWEEN_100_130, 131% in BETWEEN_130_160 and anything above 190% in OVER_190; 100% or
 * less matches no band.
 */
using System.ComponentModel.DataAnnotations;

namespace LanvoRix;
/// <summary>
/// (신규) 통신율 과다 알람에 대한 것
/// </summary>
public enum CommOverRate
{
    [Display(Name = "100%초과 ~ 130%이하", GroupName = "RELEASE", Prompt = "", Description = "100%초과 ~ 130%이하")]
    BETWEEN_100_130 = 1,
    [Display(Name = "130%초과 ~ 160%이하", GroupName = "RELEASE", Prompt = "", Description = "130%초과 ~ 160%이하")]
    BETWEEN_130_160 = 2,
    [Display(Name = "160%초과 ~ 190%이하", GroupName = "RELEASE", Prompt = "", Description = "160%초과 ~ 190%이하")]
    BETWEEN_160_190 = 3,
    [Display(Name = "190%초과", GroupName = "RELEASE", Prompt = "", Description = "190초과")]
    OVER_190 = 4
}
