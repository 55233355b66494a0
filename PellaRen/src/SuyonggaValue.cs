/*
 * Pairs a SUY_PK_RM value with a nullable UsagedValue number.
 */
using LanvoRix;

namespace PellaRen;

public class SuyonggaValue
{
    [Column("SUY_PK_RM")]
    public string SuyPkRm { get; set; }

    [Column("USAGED_VALUE")]
    public double? UsagedValue { get; set; }
}
