/*
 * A plain result class with no base type. MeterDateTime, ReceiveDateTime and
 * CommunicationMeterValue are nullable and so can hold no value, while CommunicationDateTime
 * cannot.
 */
using System;
using System.Collections.Generic;
using LanvoRix;

namespace PellaRen;

public class MobileRemoteProjectRmUnitInstallCommunicationTestResponseDTO
{
    public DateTime? MeterDateTime { get; set; }

    public DateTime? ReceiveDateTime { get; set; }

    public DateTime CommunicationDateTime { get; set; }

    public double? CommunicationMeterValue { get; set; }

    public string MeterSerialNo { get; set; }

    public RmUnitTestResultDetail RmUnitTestResultDetail { get; set; }

    /// <summary>
    /// No initializer, so this list is null unless set.
    /// </summary>
    public IEnumerable<CommunicationTestResult> CommunicationTestResultList { get; set; }

    public string RctTotalData { get; set; }
}
