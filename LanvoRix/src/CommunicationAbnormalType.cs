/*
 * Filters communication anomalies using 1 and 20, the same values as CommStatusType's 수신실패_장애 and
 * 검침실패_장애, plus ALL at 999.
 */
using System.ComponentModel.DataAnnotations;

namespace LanvoRix;

/// <summary>
/// 통신이상유형: 
/// 수신실패(CommStatusType.항목코드 1), 
/// 검침실패(CommStatusType.항목코드 20)
/// </summary>
public enum CommunicationAbnormalType
{
    /// <summary>
    /// ALL is declared first, but Enum.GetValues sorts by value, so it comes last. Its GroupName
    /// also differs from the other members'.
    /// </summary>
    [System.ComponentModel.DataAnnotations.Display(Name = "모두보기", GroupName = "전체", Prompt = "", Description = "모두보기")]
    ALL = 999,

    [System.ComponentModel.DataAnnotations.Display(Name = "(서버)수신실패 보기", GroupName = "RELEASE", Prompt = "", Description = "(서버)수신실패 보기")]
    수신실패 = 1,

    [System.ComponentModel.DataAnnotations.Display(Name = "(계량기)검침실패 보기", GroupName = "RELEASE", Prompt = "", Description = "(계량기)검침실패")]
    검침실패 = 20
}
