/*
 * Shapes block usage figures as plain properties without Column attributes, adds two further
 * counts and computes a usage percentage.
 */
using LanvoRix;

namespace PellaRen;

[Table("WTV01DD_REF_BLOCK_USAGE")]
public class RefBlockUsageDetail : BaseHis
{
    public string? BaseDt { get; set; }
    public double?   FlowMeterValue      { get; set; }
    public double?   FlowUsagedValue     { get; set; }
    public int SuyonggaCount             { get; set; } = 0;
    public double?   SuyonggaUsagedValue  { get; set; }
    
    public int AllSuyonggaCount           { get; set; } = 0;
    public int RemoteSuccessCount         { get; set; } = 0;

    /// <summary>
    /// Returns null when either usage is missing and 0 when either is zero, which also guards the
    /// division. Otherwise it returns suyongga usage as a percent of flow usage: 45 over 60 gives
    /// 75.
    /// </summary>
    public double? UsagedPer
    {
        get
        {
            if (FlowUsagedValue == null || SuyonggaUsagedValue == null)
                return null;
            
            if (FlowUsagedValue == 0 || SuyonggaUsagedValue == 0) return 0;
            return (double)SuyonggaUsagedValue! / (double)FlowUsagedValue! * 100;
        }
    }
}
