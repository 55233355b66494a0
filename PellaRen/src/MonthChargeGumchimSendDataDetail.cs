/*
 * Per-customer detail of a sent reading, extending TargetInfo with the fields of
 * MonthChargeGumchimSend plus BefGumDate. Unlike that class, its dates are DateTime values and
 * GumJugi is a plain string rather than the GumJugi type, so values passed between the two need
 * converting.
 */
using LanvoRix;
using System;

namespace PellaRen;

public class MonthChargeGumchimSendDataDetail : TargetInfo
{
    public DateTime BaseDay { get; set; }

    public DateTime NabgiDate { get; set; }

    public string SendWorkerName { get; set; }

    public string SuyPkMain { get; set; }

    public string SuyPkRm { get; set; }

    public string GumJugi { get; set; }

    public int TaxGumChimIl { get; set; }

    public string AbnormalStatus { get; set; }

    public TaxGumChimSendType TaxGumChimSendType { get; set; }

    public DateTime BefGumDate { get; set; }

    public string BefGumCode { get; set; }

    public double? BefGumChim { get; set; }

    public double? BefUsed { get; set; }

    public DateTime NowGumDate { get; set; }

    public double? NowGumChim { get; set; }

    public double? NowUsed { get; set; }

    public TaxGumChimSendStatus TaxGumChimSendStatus { get; set; }

    public TaxGumChimAbnormalStatus TaxGumChimAbnormalStatus { get; set; }

    public string DataSaveDt { get; set; }
}
