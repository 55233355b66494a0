/*
 * Describes an on-site reading image stored in WTIONSITE_GUMCHIM_IMG_TB, tying the AbsFile columns
 * to a reading key.
 */
using LanvoRix;

namespace PellaRen;

/// <summary>
/// 현장검침이미지
/// </summary>
[Table("WTIONSITE_GUMCHIM_IMG_TB")]
public class OnsiteGumchimImg : AbsFile
{
    [Column("ONSITE_GUMCHIM_KEY")] public string OnsiteGumchimKey { get; set; } // 현장검침식별키
}
