/*
 * Extends TargetInfo with yesterday's communication rate and a start time.
 */
namespace PellaRen;

public class CommOverData : TargetInfo
{
    public double YesterDayCommunicationRate { get; set; }
    public DateTime StartDateTime { get; set; }
}
