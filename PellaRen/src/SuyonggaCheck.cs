/*
 * Holds only the SUY_PK_MAIN column and has no Table attribute.
 */
using LanvoRix;

namespace PellaRen;

public class SuyonggaCheck
{
    [Column("SUY_PK_MAIN")] public string? SuyPkMain { get; set; }
}
