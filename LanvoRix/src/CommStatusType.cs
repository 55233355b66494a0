/*
 * Classifies a terminal's communication state as NONE, normal, reception failures (1–2) or
 * metering failures (3, 10, 11, 19, 20). Several Display attributes carry a Prompt with an on-site
 * check step and a Description stating the detection condition.
 */
using System.ComponentModel.DataAnnotations;

namespace LanvoRix;

public enum CommStatusType
{
    /// <summary>
    /// NONE is -1 rather than 0, so default(CommStatusType) is 정상. Enum.GetValues compares values
    /// as unsigned, so it lists NONE after 검침실패_장애 (20).
    /// </summary>
    [System.ComponentModel.DataAnnotations.Display(Name = "-----", GroupName = "RELEASE", Prompt = "", Description = "없음")]
    NONE = -1,

    [System.ComponentModel.DataAnnotations.Display(Name = "정상", GroupName = "RELEASE", Prompt = "", Description = "정상")]
    정상 = 0,
    [System.ComponentModel.DataAnnotations.Display(Name = "수신실패(장애)", GroupName = "RELEASE", Prompt = "현장 원격단말기 점검 확인", Description = "수신실패 발생")]
    수신실패_장애 = 1,
    /// <summary>
    /// Per its Description, this state marks failures on 2 or more days, or at 50% or more, within
    /// the query period.
    /// </summary>
    [System.ComponentModel.DataAnnotations.Display(Name = "수신실패(빈번)", GroupName = "RELEASE", Prompt = "현장 원격단말기 점검 확인", Description = "조회기간내(2일이상/50%이상) 수신실패 발생 이력")]
    수신실패_빈번 = 2,
    [System.ComponentModel.DataAnnotations.Display(Name = "검침실패(검침시간이상)", GroupName = "RELEASE", Prompt = "원격단말기 시간 오류, 정상동작 확인", Description = "검침시간이상")]
    검침실패_검침시간이상 = 3,
    [System.ComponentModel.DataAnnotations.Display(Name = "검침실패(폐전)", GroupName = "RELEASE", Prompt = "현장 원격단말기 철거/회수", Description = "조정코드: 폐전류 수용가, 검침실패 발생")]
    검침실패_폐전 = 10,
    [System.ComponentModel.DataAnnotations.Display(Name = "검침실패(형식)", GroupName = "RELEASE", Prompt = "현장 원격단말기 철거/회수", Description = "계량기 형식: 스마트류 외 수용가, 검침실패 발생 이력")]
    검침실패_형식 = 11,
    [System.ComponentModel.DataAnnotations.Display(Name = "검침실패(기타)", GroupName = "RELEASE", Prompt = "케이블 결선, 계량기 고장 확인", Description = "폐전-스마트류 외 사유 아닌, 검침실패 발생")]
    검침실패_기타 = 19,
    /// <summary>
    /// The values 20 here and 1 on 수신실패_장애 are the same numbers CommunicationAbnormalType uses for
    /// its two filters.
    /// </summary>
    [System.ComponentModel.DataAnnotations.Display(Name = "검침실패(장애)", GroupName = "RELEASE", Prompt = "", Description = "일단위 검침실패 감지.")]
    검침실패_장애 = 20,
}
