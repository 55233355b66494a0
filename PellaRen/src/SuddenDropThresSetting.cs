/*
 * Maps a per-user threshold setting row keyed by USR_SEQ_KEY, with two nullable numeric item
 * values that stay null when unset.
 */
using LanvoRix;

namespace PellaRen;

[Table("WTISUDDENDROP_THRES_SETTING_TB")]
public class SuddenDropThresSetting : BaseDml
{
    [Column("SUDDENDROP_THRES_SETTING_ID")] public int SuddenDropThresSettingId { get; set; }
    [Column("SUDDENDROP_THRES_SETTING_KEY")] public string? SuddenDropThresSettingKey { get; set; }
    [Column("USR_SEQ_KEY")] public string? UserSeqKey { get; set; }
    [Column("ITEM_VALUE1")] public double? ItemVlu1 { get; set; }
    [Column("ITEM_VALUE2")] public double? ItemVlu2 { get; set; }
}
