/*
 * Numbers reception failure 0 and metering failure 1. Casting to CommunicationAbnormalType turns
 * metering failure (1) into reception failure.
 */
using System.ComponentModel.DataAnnotations;

namespace LanvoRix;

public enum CommunicationStatusType
{
    [System.ComponentModel.DataAnnotations.Display(Name = "수신실패", GroupName = "RELEASE", Prompt = "", Description = "수신실패")]
    수신실패 = 0,
    [System.ComponentModel.DataAnnotations.Display(Name = "검침실패", GroupName = "RELEASE", Prompt = "", Description = "검침실패")]
    검침실패 = 1
}
