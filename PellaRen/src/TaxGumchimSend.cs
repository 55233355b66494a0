/*
 * TargetInfo plus a base time, an abnormal status and a MonthChargeGumchimSend that is created
 * with the object.
 */
using LanvoRix;

namespace PellaRen;

public class TaxGumchimSend : TargetInfo
{
    public DateTime BaseDateTime { get; set; }
    public string? AbnormalStatus { get; set; }
    public MonthChargeGumchimSend MonthChargeGumchimSend { get; set; } = new MonthChargeGumchimSend();
}
