/*
 * Picks the sort key for communication lists: customer number (0, the default) or anomaly
 * detection date (1).
 */
using System.ComponentModel.DataAnnotations;

namespace LanvoRix;

public enum CommunicationOrderType
{
    [System.ComponentModel.DataAnnotations.Display(Name = "수용가번호", GroupName = "RELEASE", Prompt = "", Description = "수용가번호")]
    수용가번호 = 0,
    [System.ComponentModel.DataAnnotations.Display(Name = "이상감지일", GroupName = "RELEASE", Prompt = "", Description = "이상감지일")]
    이상감지일 = 1,
}
