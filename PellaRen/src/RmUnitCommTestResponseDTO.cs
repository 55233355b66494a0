using System;
using System.Collections.Generic;
using System.Linq;
using LanvoRix;

namespace PellaRen;

/// <summary>
/// Result of a terminal communication test; not derived from a shared response base.
/// </summary>
public class RmUnitCommTestResponseDTO
{

    /// <summary>
    /// Starts as 수신성공, so a caller that never sets it reports a successful receive.
    /// </summary>
    public CommTestResultRcv CommTestResultRcv { get; set; } = CommTestResultRcv.수신성공;
    /// <summary>
    /// Defaults to local server time at construction, not UTC.
    /// </summary>
    public DateTime TestDt { get; set; } = DateTime.Now;
    /// <summary>
    /// Defaults to an empty sequence, so readers can enumerate it without a null check.
    /// </summary>
    public IEnumerable<RmUnitInstallCommTestResult> RmUnitInstallCommTestResultList { get; set; } = Enumerable.Empty<RmUnitInstallCommTestResult>();

    public ParseResult? ParseResult { get; set; }
    public CommTestResultVerify CommTestResultVerify { get; set; }
    public CommTestResultMeter CommTestResultMeter { get; set; }
    public RmUnitTestResultDetail? RmUnitTestResultDetail { get; set; }
}
