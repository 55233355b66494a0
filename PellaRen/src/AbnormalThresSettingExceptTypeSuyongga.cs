/*
 * Threshold setting tied to an except key and a SUY_PK_MAIN value, naming the same table as
 * AbnormalThresSettingExceptType.
 */
using LanvoRix;

namespace PellaRen;

[Table("WTIABNORMAL_THRES_SETTING_EXCEPT_TYPE_TB")]
public class AbnormalThresSettingExceptTypeSuyongga : AbnormalThresSetting
{
    [Column("ABNORMAL_THRES_SETTING_EXCEPT_KEY")]
    public string AbnormalThresSettingExceptKey { get; set; }
    
    [Column("SUY_PK_MAIN")]
    public string SuyPkMain { get; set; }
}
