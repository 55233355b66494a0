/*
 * One month of comm-charge trend: this year's and last year's unit counts and charges, and a
 * forecast flag.
 */
using System;

namespace PellaRen;

public class MonthlyCommChargeTrend
{
    public DateTime TargetDateTime { get; set; }

    public int CurrentYearRmUnitCount { get; set; }

    public int CurrentYearCommCharge { get; set; }

    public int LastYearRmUnitCount { get; set; }

    public int LastYearCommCharge { get; set; }

    public bool IsForecast { get; set; }
}
