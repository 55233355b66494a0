/*
 * Splits HalfYear into a year (HalfYear / 10) and a HalfYearType (last digit) for display; 1231
 * gives year 123 and type 1.
 */
using LanvoRix;
using EldaVio;

namespace PellaRen;

public class MeterUnitExportHalfYearType : BaseModel
{
    public int HalfYear { get; set; }

    public string HalfYearName => $"{HalfYear / 10}년 {(HalfYearType)(HalfYear % 10)}";
}
