/*
 * Alarm alert kinds with Korean Display labels: device-status alarm is 1, abnormal-usage detection
 * is 2, and 전체 (all) is 999. The default 0 names no member.
 */
using System.ComponentModel.DataAnnotations;

namespace LanvoRix;

public enum AlarmAlertType
{
    [Display(Name = "전체", GroupName = "RELEASE", Prompt = "", Description = "전체")]
    전체 = 999,
    [Display(Name = "기기상태 경보 타입", GroupName = "RELEASE", Prompt = "", Description = "기기 상태 경보")]
    DeviceAlarmStatus = 1,
    [Display(Name = "이상사용량 감지 타입", GroupName = "RELEASE", Prompt = "", Description = "이상사용량 감지")]
    AbnormalUsedType = 2,
}
