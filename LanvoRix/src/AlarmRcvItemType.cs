/*
 * NONE is 0. Members 1–3 cover per-vendor reception-rate drops, hourly or daily, and a daily
 * per-vendor communication-rate drop.
 */
using System.ComponentModel.DataAnnotations;

namespace LanvoRix;

/// <summary>
/// 수신율 알람 타입
/// </summary>
public enum AlarmRcvItemType
{
    [Display(Name = "NONE", GroupName = "RELEASE", Prompt = "", Description = "NONE")]
    NONE = 0,
    /// <summary>
    /// Member names repeat their Display labels, with underscores in place of spaces.
    /// </summary>
    [Display(Name = "단말기 업체별 시단위 수신율 급락", GroupName = "RELEASE", Prompt = "", Description = "단말기 업체별 시단위 수신율 급락")]
    단말기_업체별_시단위_수신율_급락 = 1,
    [Display(Name = "단말기 업체별 일단위 수신율 급락", GroupName = "RELEASE", Prompt = "", Description = "단말기 업체별 일단위 수신율 급락")]
    단말기_업체별_일단위_수신율_급락 = 2,
    [Display(Name = "단말기 업체별 일단위 통신율 급락", GroupName = "RELEASE", Prompt = "", Description = "단말기 업체별 일단위 통신율 급락")]
    단말기_업체별_일단위_통신율_급락 = 3,
}
