/*
 * Lists four elapsed-time buckets numbered 1 to 4, from within one week up to beyond three months,
 * each labelled through a Display attribute.
 */
using System.ComponentModel.DataAnnotations;

namespace LanvoRix;

/// <summary>
/// No member has the value 0, so default(CommStatusOverTime) or a zero-initialized field holds an
/// unnamed value that matches no bucket.
/// </summary>
public enum CommStatusOverTime
{
    [System.ComponentModel.DataAnnotations.Display(Name = "최근 1주일 이내", GroupName = "RELEASE", Prompt = "", Description = "최근 1주일 이내")]
    WithinOneWeek = 1,
    [System.ComponentModel.DataAnnotations.Display(Name = "최근 1주일 초과 ~ 1개월 이내", GroupName = "RELEASE", Prompt = "", Description = "최근 1주일 초과 ~ 1개월 이내")]
    OneWeekToOneMonth = 2,
    [System.ComponentModel.DataAnnotations.Display(Name = "최근 1개월 초과 ~ 최근 3개월 이내", GroupName = "RELEASE", Prompt = "", Description = "최근 1개월 초과 ~ 최근 3개월 이내")]
    OneMonthToThreeMonth = 3,
    [System.ComponentModel.DataAnnotations.Display(Name = "최근 3개월 초과", GroupName = "RELEASE", Prompt = "", Description = "최근 3개월 초과")]
    OverThreeMonth = 4
}
