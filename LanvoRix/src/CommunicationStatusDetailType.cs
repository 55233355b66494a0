/*
 * Splits each failure kind into a plain state and an in-progress state. The even values 0 and 2
 * are the failures, and the next odd value is the same failure while it is being handled.
 */
using System.ComponentModel.DataAnnotations;

namespace LanvoRix;

public enum CommunicationStatusDetailType
{
    [System.ComponentModel.DataAnnotations.Display(Name = "수신실패", GroupName = "RELEASE", Prompt = "", Description = "수신실패")]
    수신실패 = 0,
    [System.ComponentModel.DataAnnotations.Display(Name = "수신실패(처리중)", GroupName = "RELEASE", Prompt = "", Description = "수신실패(처리중)")]
    수신실패_처리중 = 1,
    [System.ComponentModel.DataAnnotations.Display(Name = "검침실패", GroupName = "RELEASE", Prompt = "", Description = "검침실패")]
    검침실패 = 2,
    [System.ComponentModel.DataAnnotations.Display(Name = "검침실패(처리중)", GroupName = "RELEASE", Prompt = "", Description = "검침실패(처리중)")]
    검침실패_처리중 = 3,

}
