/*
 * Links an except key to one SUY_PK_MAIN value, with a TargetInfo property that has no column
 * name.
 */
using LanvoRix;

namespace PellaRen;

[Table("WTIABNORMAL_THRES_SETTING_SUYONGGA_TB")]
public class AbnormalThresSettingSuyongga: BaseDml
{
    [Column("ABNORMAL_THRES_SETTING_EXCEPT_KEY")]
    public string AbnormalThresSettingExceptKey { get; set; }

    [Column("SUY_PK_MAIN")]
    public string SuyPkMain { get; set; }
    
    public TargetInfo TargetInfo { get; set; }
}
