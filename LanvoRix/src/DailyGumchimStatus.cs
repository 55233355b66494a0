/*
 * Grades a daily meter reading from normal (0) through valid, abnormal and second abnormal to
 * fault (4), with 대상아님 at 10. The attributes are written fully qualified because the file has no
 * using directive.
 */
namespace LanvoRix;

/// <summary>
/// <para>일검침 검침상태: DailyGumchimStatus</para>
/// </summary>
public enum DailyGumchimStatus
{
    [System.ComponentModel.DataAnnotations.Display(Name = "정상", GroupName = "RELEASE", Prompt = "", Description = "정상")]
    정상 = 0,
    [System.ComponentModel.DataAnnotations.Display(Name = "유효", GroupName = "RELEASE", Prompt = "", Description = "유효")]
    유효 = 1,
    [System.ComponentModel.DataAnnotations.Display(Name = "이상", GroupName = "RELEASE", Prompt = "", Description = "이상")]
    이상 =2,
    /// <summary>
    /// The member name 이상_2 and the Display Name "이상2" differ, so matching on display text needs
    /// the Display Name.
    /// </summary>
    [System.ComponentModel.DataAnnotations.Display(Name = "이상2", GroupName = "RELEASE", Prompt = "", Description = "이상2")]
    이상_2 = 3,
    [System.ComponentModel.DataAnnotations.Display(Name = "장애", GroupName = "RELEASE", Prompt = "", Description = "장애")]
    장애 = 4,
    [System.ComponentModel.DataAnnotations.Display(Name = "대상아님", GroupName = "RELEASE", Prompt = "", Description = "대상아님")]
    대상아님 = 10
}
