/*
 * Links one except key to one MeterGuNo, stored here as an int rather than a string.
 */
using LanvoRix;

namespace PellaRen;

[Table("WTIABNORMAL_THRES_SETTING_METERGU_TB")]
public class AbnormalThresSettingMeterGu: BaseDml
{
    [Column("ABNORMAL_THRES_SETTING_EXCEPT_KEY")]
    public string AbnormalThresSettingExceptKey { get; set; }
    
    [Column("METER_GU_NO")]
    public int MeterGuNo { get; set; }
}
