/*
 * Count and rate of items waiting for replacement, with the rate held as a decimal.
 */
namespace PellaRen;

public class WaitingReplacementInfo
{
    public int WaitingReplacementCount { get; set; }
    public decimal WaitingReplacementRate { get; set; }
}
