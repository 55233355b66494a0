/*
 * One reading-send record for a customer key pair (SuyPkMain, SuyPkRm), with reading cycle and
 * day, previous and current readings and usage, and send type and status. Dates are strings, and
 * readings are nullable so an unset value stays null rather than 0.
 */
using LanvoRix;

namespace PellaRen;

public class MonthChargeGumchimSend
{
    public string BaseDay { get; set; }

    public string SuyPkMain { get; set; }

    public string SuyPkRm { get; set; }

    public GumJugi GumJugi { get; set; }

    public int TaxGumChimIl { get; set; }

    public string AbnormalStatus { get; set; }

    public TaxGumChimSendType TaxGumChimSendType { get; set; }

    public string BefGumCode { get; set; }

    public double? BefGumChim { get; set; }

    public double? BefUsed { get; set; }

    public string NowGumDate { get; set; }

    public double? NowGumChim { get; set; }

    public double? NowUsed { get; set; }

    public TaxGumChimSendStatus TaxGumChimSendStatus { get; set; }

    public TaxGumChimAbnormalStatus TaxGumChimAbnormalStatus { get; set; }

    public string DataSaveDt { get; set; }
}
