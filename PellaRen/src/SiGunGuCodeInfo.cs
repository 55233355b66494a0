/*
 * Maps a si-gun-gu code row with an integer id, a string key, a code, a name and a description,
 * tied to a division by DivisionId.
 */
using LanvoRix;

namespace PellaRen;

[Table("WTISIGUNGU_CODE_INFO_TB")]
public class SiGunGuCodeInfo : BaseDml
{
    [Column("SIGUNGU_ID")] public int SiGunGuId { get; set; }
    [Column("SIGUNGU_KEY")] public string? SiGunGuKey { get; set; }
    [Column("SIGUNGU_CODE")] public string? SiGunGuCode { get; set; }
    [Column("SIGUNGU_NM")] public string? SiGunGuName { get; set; }
    [Column("SIGUNGU_DESC")] public string? SiGunGuDesc { get; set; }
    [Column("DIVISION_ID")] public int DivisionId { get; set; }
}
