/*
 * Summary of one reading-send batch: due date, send time, sender, reading day, rows sent, status
 * and a note.
 */
using LanvoRix;
using System;

namespace PellaRen;

public class MonthChargeGumchimSendData
{
    public string NabgiDate { get; set; }

    public DateTime GumchimSendDateTime { get; set; }

    public string SendWorkerName { get; set; }

    public int GumchimIl { get; set; }

    public int SendCount { get; set; }

    public TaxGumChimSendStatus TaxGumChimSendStatus { get; set; }

    public string Note { get; set; }
}
