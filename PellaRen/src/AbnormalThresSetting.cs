/*
 * Threshold setting row for one abnormal use type, with up to four numeric item values and a use
 * flag; the three except-type classes derive from it.
 */
using LanvoRix;

namespace PellaRen;

[Table("WTIABNORMAL_THRES_SETTING_TB")]
public class AbnormalThresSetting : BaseDml
{
    [Column("ABNORMAL_USED_TYPE")]
    public AbnormalUsedType AbnormalUsedType { get; set; }
    
    [Column("RECENT_SETTING_KEY")]
    public string? RecentSettingKey { get; set; }

    [Column("TYPE_DETAIL")]
    public string? TypeDetail { get; set; }
    
    /// <summary>
    /// Each item value is nullable, so an unset value stays null rather than reading as zero.
    /// </summary>
    [Column("ITEM_VALUE1")] 
    public double? ItemVlu1 { get; set; }

    [Column("ITEM_VALUE2")]
    public double? ItemVlu2 { get; set; }
    
    [Column("ITEM_VALUE3")]
    public double? ItemVlu3 { get; set; }

    [Column("ITEM_VALUE4")]
    public double? ItemVlu4 { get; set; }
    
    [Column("USE_YN")]
    public bool IsUse { get; set; }
}
