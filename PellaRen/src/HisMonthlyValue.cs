/*
 * Holds one integer value for a base date string and has no Table attribute.
 */
using LanvoRix;

namespace PellaRen;

public class HisMonthlyValue : BaseHis
{
    [Column("BASE_DT")] public string? BaseDt { get; set; }
    [Column("VALUE")] public int Value { get; set; }
}
