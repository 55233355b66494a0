/*
 * Pairs one SUY_PK_MAIN value with a MngType value.
 */
using LanvoRix;

namespace PellaRen;

public class SuyonggaStatusData
{
    [Column("SUY_PK_MAIN")]
    public string SuyPkMain{ get; set; }

    [Column("MNG_TYPE")]
    public MngType MngType{ get; set; }
}
