/*
 * Has one member, 통신율_과다 at 1, so the default 0 names none.
 */
using System.ComponentModel.DataAnnotations;

namespace LanvoRix;

public enum CommOverAlarmType
{
    [Display(Name = "통신율 과다", GroupName = "RELEASE", Prompt = "", Description = "DB 환경설정 값 이상의 통신율 발생시")]
    통신율_과다 = 1
}
