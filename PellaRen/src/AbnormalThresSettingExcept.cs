/*
 * Except record with both an int id and a string key; the same key column appears in the
 * except-type, meter, suyongga and upjong setting classes, which hold the rows tied to it.
 */
using LanvoRix;

namespace PellaRen;

[Table("WTIABNORMAL_THRES_SETTING_EXCEPT_TB")]
public class AbnormalThresSettingExcept : BaseDml
{
    [Column("ABNORMAL_THRES_SETTING_EXCEPT_ID")]
    public int AbnormalThresSettingExceptId { get; set; }
    
    [Column("ABNORMAL_THRES_SETTING_EXCEPT_KEY")]
    public string AbnormalThresSettingExceptKey { get; set; }

    [Column("SETTING_TYPE")]
    public SettingType SettingType { get; set; }
    
    [Column("RECENT_SETTING_KEY")]
    public string? RecentSettingKey { get; set; }
    
    [Column("REASON")]
    public string? Reason { get; set; }

    public string? ExceotTargetInfo { get; set; }
}
