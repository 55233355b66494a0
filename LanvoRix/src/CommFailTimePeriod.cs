/*
 * Communication-failure duration buckets, longest first: over one month is 0, one week to one
 * month is 1, and under one week is 2.
 */
using System.ComponentModel.DataAnnotations;

namespace LanvoRix;


public enum CommFailTimePeriod
{
    [Display(Name = "1개월 초과", GroupName = "없음", Prompt = "", Description = "1개월 초과")]
    일개월_초과 = 0,

    [Display(Name = "1주~1개월", GroupName = "없음", Prompt = "", Description = "1주~1개월")]
    일주_일개월 = 1,

    [Display(Name = "1주 미만", GroupName = "없음", Prompt = "", Description = "1주 미만")]
    일주_미만 = 2
}
