/*
 * Three alarm kinds numbered 1–3, whose short Display names (경보, 이상, 알람) pair with longer
 * Descriptions. The default 0 names no member.
 */
using System.ComponentModel.DataAnnotations;

namespace LanvoRix;


public enum AlarmType
{
    [Display(Name = "경보", GroupName = "RELEASE", Prompt = "", Description = "기기 상태 경보")] 기기상태 = 1,
    [Display(Name = "이상", GroupName = "RELEASE", Prompt = "", Description = "사용량/지침 이상")] 이상사용량 = 2,
    [Display(Name = "알람", GroupName = "RELEASE", Prompt = "", Description = "통신현황 알람")] 통신현황 = 3
}
