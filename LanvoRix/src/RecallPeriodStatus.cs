/*
 * Four day ranges with values 0 to 3 in order. By their Display text they cover 1–3, 4–7, 8–15 and
 * more than 15 days with no gap. GroupName is "없음" here.
 */
using System.ComponentModel.DataAnnotations;

namespace LanvoRix;


public enum RecallPeriodStatus
{
    [Display(Name = "1일-3일", GroupName = "없음", Prompt = "", Description = "1~3일")]
    OneToThreeDays,
    [Display(Name = "4일-7일", GroupName = "없음", Prompt = "", Description = "4~7일")]
    FourToSevenDays,
    [Display(Name = "8일-15일", GroupName = "없음", Prompt = "", Description = "8~15일")]
    EightToFifteenDays,
    [Display(Name = "15일_초과", GroupName = "없음", Prompt = "", Description = "15일초과")]
    MoreThanSixteenDays,
}
