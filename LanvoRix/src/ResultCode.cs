using System.ComponentModel.DataAnnotations;

namespace LanvoRix;

/// <summary>
/// Explicit values 0 to 4 keep each member's number fixed even if members are reordered. By its
/// Description, SUCCESS_PARTIAL = 2 covers runs where only some of the work succeeded.
/// </summary>
public enum ResultCode
{
    [Display(Name = "없음", GroupName = "RELEASE", Prompt = "", Description = "없음")]
    NONE = 0,
    [Display(Name = "성공", GroupName = "RELEASE", Prompt = "", Description = "성공(전체 작업결과 성공)")]
    SUCCESS = 1,
    [Display(Name = "부분 성공", GroupName = "RELEASE", Prompt = "", Description = "부분 성공(일부 작업결과 성공)")]
    SUCCESS_PARTIAL = 2,
    [Display(Name = "실패", GroupName = "RELEASE", Prompt = "", Description = "실패(작업결과 실패)")]
    FAIL = 3,
    [Display(Name = "예외", GroupName = "RELEASE", Prompt = "", Description = "예외(에러)")]
    ERROR = 4,
}
