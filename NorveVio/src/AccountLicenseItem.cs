/*
 * Holds one license row as reported and recomputes its usage rate and difference from the counts,
 * so that mismatches and overuse can be flagged and shown as text.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using FensaTia;
using EldaVio;
using MelvaNex;
using PellaRen;
using FenteTro;

namespace NorveVio;

public record AccountLicenseItem(
    string ItemName,
    int AvailableCount,
    int UsingCount,
    double UsageRate,
    int Difference)
{
    /// <summary>
    /// With zero available, any use counts as 100 and none as 0. For example, 3 of 8 gives 37.5,
    /// which rounds to 38.
    /// </summary>
    public double UsageRateByCalc =>
        AvailableCount > 0
            ? Math.Round(UsingCount * 100.0 / AvailableCount, 0)
            : UsingCount > 0 ? 100 : 0;

    public bool IsUsageRateError => UsageRateByCalc != UsageRate;

    public bool IsOver => UsingCount > AvailableCount;

    public int DifferenceByCalc => AvailableCount - UsingCount;

    public bool IsDifferenceError => Difference != DifferenceByCalc;

    public string DifferenceText => Difference > 0 ? $"+{Difference:N0}개" : $"{Difference:N0}개";

    public string StatusText => IsOver ? $"추가 필요 {-Difference:N0}개" : $"여유 {Difference:N0}개";
}
