/*
 * Maps a link row that pairs a temporary and a real SUY_PK_MAIN for a base date, with unmapped
 * history and target info objects. Each mapped string starts as null.
 */
using LanvoRix;

namespace PellaRen;

[Table("WTISUYONGGA_LINK_TB")]
public class SuyonggaLink : BaseDml
{
    [Column("BASE_DT")] public string? BaseDt { get; set; } = null!;

    [Column("LINK_KEY")] public string? LinkKey { get; set; } = null!;

    [Column("TEMP_SUY_PK_MAIN")] public string? TempSuyPkMain { get; set; } = null!;

    [Column("REAL_SUY_PK_MAIN")] public string? RealSuyPkMain { get; set; } = null!;

    public HisSuyonggaLink? HisSuyonggaLink { get; set; }

    public TargetInfo? TempTargetInfo { get; set; }

    public TargetInfo? RealTargetInfo { get; set; }
}
