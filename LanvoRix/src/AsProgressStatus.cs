/*
 * AS progress in sequence: 대기 (waiting) is 0 and the default, 진행중 (in progress) is 1 and 종료
 * (finished) is 2.
 */
using System.ComponentModel.DataAnnotations;

namespace LanvoRix;


public enum AsProgressStatus
{
    [Display(Name = "대기", GroupName = "RELEASE", Prompt = "", Description = "대기")] 대기 = 0,
    [Display(Name = "진행중", GroupName = "RELEASE", Prompt = "", Description = "진행중")] 진행중 = 1,
    [Display(Name = "종료", GroupName = "RELEASE", Prompt = "", Description = "종료")] 종료 = 2
}
