/*
 * A threshold setting tied by its except key to one except record.
 */
using LanvoRix;

namespace PellaRen;

[Table("WTIABNORMAL_THRES_SETTING_EXCEPT_TYPE_TB")]
public class AbnormalThresSettingExceptType : AbnormalThresSetting
{
    [Column("ABNORMAL_THRES_SETTING_EXCEPT_KEY")]
    public string AbnormalThresSettingExceptKey { get; set; }
}
