/*
 * Alarm categories with Korean Display labels. NONE (0) shows as "-----", and 1–6 cover system
 * alarms, work and AS requests, communication swings, inoperable devices and suspected leaks.
 */
using System.ComponentModel.DataAnnotations;

namespace LanvoRix;


public enum AlarmCategory
{
    [Display(Name = "-----", GroupName = "RELEASE", Prompt = "", Description = "미선택")] NONE = 0,
    [Display(Name = "시스템 알람", GroupName = "RELEASE", Prompt = "", Description = "시스템 알람")] SYSTEM_ALARM = 1,
    [Display(Name = "업무요청", GroupName = "RELEASE", Prompt = "", Description = "업무요청")] WORK_BOARD = 2,
    [Display(Name = "AS요청", GroupName = "RELEASE", Prompt = "", Description = "AS요청")] AS_BOARD = 3,
    [Display(Name = "통신급등락", GroupName = "RELEASE", Prompt = "", Description = "통신급락")] COMM_SUDDEN_DROP = 4,
    [Display(Name = "운영불가", GroupName = "RELEASE", Prompt = "", Description = "운영이상")] OPERATION_ABNORMAL = 5,
    /// <summary>
    /// The Display Name "누수 추정" (presumed leak) differs from the Description "이상사용량" (abnormal
    /// usage), so the text shown depends on which property is read.
    /// </summary>
    [Display(Name = "누수 추정", GroupName = "RELEASE", Prompt = "", Description = "이상사용량")] ABNORMAL_DATA = 6,
}
