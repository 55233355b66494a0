/*
 * Links one except key to one upjong code; unlike the except-type class, the code here is
 * non-nullable.
 */
using LanvoRix;

namespace PellaRen;

[Table("WTIABNORMAL_THRES_SETTING_UPJONG_TB")]
public class AbnormalThresSettingUpJong : BaseDml
{
    [Column("ABNORMAL_THRES_SETTING_EXCEPT_KEY")]
    public string AbnormalThresSettingExceptKey { get; set; }

    [Column("UPJONG_CODE")]
    public string UpJongCode { get; set; }
}
