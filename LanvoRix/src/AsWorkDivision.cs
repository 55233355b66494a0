/*
 * Work divisions: NONE is 0, then remote terminal, meter, facility box and facility valve are 1–4.
 * Underscores in the names replace the spaces in the labels.
 */
using System.ComponentModel.DataAnnotations;

namespace LanvoRix;


public enum AsWorkDivision
{
    [Display(Name = "없음", GroupName = "RELEASE", Prompt = "", Description = "없음")] NONE = 0,
    [Display(Name = "원격단말", GroupName = "RELEASE", Prompt = "", Description = "원격단말")] 원격단말 = 1,
    [Display(Name = "계량기", GroupName = "RELEASE", Prompt = "", Description = "계량기")] 계량기 = 2,
    [Display(Name = "설비 함", GroupName = "RELEASE", Prompt = "", Description = "설비 함")] 설비_함 = 3,
    [Display(Name = "설비 밸브", GroupName = "RELEASE", Prompt = "", Description = "설비 밸브")] 설비_밸브 = 4
}
