using System.ComponentModel.DataAnnotations;

namespace LanvoRix;

/// <summary>
/// Values 0 to 4 by order. By the Display text, REQUEST and REQUEST_FAIL cover the request stage,
/// and SUCCESS and FAIL cover the processing stage.
/// </summary>
public enum RequestStatus
{
    [Display(Name = "---", GroupName = "RELEASE", Prompt = "", Description = "---")]
    NONE,
    [Display(Name = "요청완료", GroupName = "RELEASE", Prompt = "", Description = "요청완료")]
    REQUEST,
    [Display(Name = "요청실패", GroupName = "RELEASE", Prompt = "", Description = "요청실패")]
    REQUEST_FAIL,
    [Display(Name = "처리완료", GroupName = "RELEASE", Prompt = "", Description = "처리완료")]
    SUCCESS,
    [Display(Name = "처리실패", GroupName = "RELEASE", Prompt = "", Description = "처리실패")]
    FAIL,
}
