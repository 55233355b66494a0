/*
 * AS status values. NONE is -1, so the default value 0 is 대기 (waiting), and 1–5 run through
 * processing, done, impossible, unapproved and approval refused.
 */
using System.ComponentModel.DataAnnotations;

namespace LanvoRix;


public enum AsStatus
{
    [Display(Name = "-----", GroupName = "RELEASE", Prompt = "", Description = "없음")] NONE = -1,
    [Display(Name = "대기", GroupName = "RELEASE", Prompt = "", Description = "대기")] 대기 = 0,
    [Display(Name = "처리중", GroupName = "RELEASE", Prompt = "", Description = "처리중")] 처리중 = 1,
    [Display(Name = "완료", GroupName = "RELEASE", Prompt = "", Description = "완료")] 완료 = 2,
    [Display(Name = "처리불가", GroupName = "RELEASE", Prompt = "", Description = "처리불가")] 처리불가 = 3,
    [Display(Name = "미승인", GroupName = "RELEASE", Prompt = "", Description = "미승인")] 미승인 = 4,
    [Display(Name = "승인거절", GroupName = "RELEASE", Prompt = "", Description = "승인거절")] 승인거절 = 5,
    /// <summary>
    /// 전체 (all) shares the "-----" Display Name with NONE; only the Description tells them apart.
    /// </summary>
    [Display(Name = "-----", GroupName = "RELEASE", Prompt = "", Description = "전체")] 전체 = 999
}
