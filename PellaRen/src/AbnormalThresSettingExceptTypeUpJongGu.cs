/*
 * Threshold setting tied to an except key plus optional UpJongCode and MeterGuNo values, naming
 * the same table as the other except-type classes.
 */
using LanvoRix;

namespace PellaRen;

[Table("WTIABNORMAL_THRES_SETTING_EXCEPT_TYPE_TB")]
public class AbnormalThresSettingExceptTypeUpJongGu : AbnormalThresSetting
{
    [Column("ABNORMAL_THRES_SETTING_EXCEPT_KEY")]
    public string AbnormalThresSettingExceptKey { get; set; }

    [Column("UPJONG_CODE")]
    public string? UpJongCode { get; set; }
    
    [Column("METER_GU_NO")]
    public string? MeterGuNo { get; set; }
}
