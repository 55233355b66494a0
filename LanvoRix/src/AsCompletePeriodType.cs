/*
 * Completion-period buckets after NONE (0). By their labels they cover whole days without overlap:
 * 30 days falls in 8일~30일 (2), 31 days in 31일~60일 (3), and anything past 90 in 기간_90일초과 (5).
 */
using System.ComponentModel.DataAnnotations;

namespace LanvoRix;


public enum AsCompletePeriodType
{
    [Display(Name = "-----", GroupName = "RELEASE", Prompt = "", Description = "없음")] NONE = 0,
    [Display(Name = "1일~7일", GroupName = "RELEASE", Prompt = "", Description = "1일~7일")] 기간_1일_7일 = 1,
    [Display(Name = "8일~30일", GroupName = "RELEASE", Prompt = "", Description = "8일~30일")] 기간_8일_30일 = 2,
    [Display(Name = "31일~60일", GroupName = "RELEASE", Prompt = "", Description = "31일~60일")] 기간_31일_60일 = 3,
    [Display(Name = "61일~90일", GroupName = "RELEASE", Prompt = "", Description = "61일~90일")] 기간_61일_90일 = 4,
    [Display(Name = "90일 초과", GroupName = "RELEASE", Prompt = "", Description = "90일 초과")] 기간_90일초과 = 5
}
