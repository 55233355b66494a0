/*
 * Per except key, a count and an info string; unlike the except record it names, it has no base
 * class.
 */
using LanvoRix;

namespace PellaRen;

[Table("WTIABNORMAL_THRES_SETTING_EXCEPT_TB")]
public class AbnormalThresSettingSummary
{
    [Column("ABNORMAL_THRES_SETTING_EXCEPT_KEY")]
    public string AbnormalThresSettingExceptKey { get; set; }
    
    [Column("CNT")]
    public int  Cnt { get; set; }

    [Column("INFO")]
    public string? Info { get; set; }
}
