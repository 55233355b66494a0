/*
 * Holds a monthly integer value for one ISP type and communication type pair. It also exposes that
 * pair as a single combined value.
 */
using LanvoRix;
using PellaRen.Common.Const;

namespace PellaRen;

public class HisMonthlyIspCommStatus : BaseHis
{
    [Column("BASE_DT")] public string? BaseDt { get; set; }
    [Column("ISP_TYPE")] public IspType IspType { get; set; }
    [Column("COMM_TYPE")] public CommType CommType { get; set; }
    /// <summary>
    /// Has no Column attribute and is recomputed from IspType and CommType on every read, so it
    /// always follows those two properties.
    /// </summary>
    public IspCommType IspCommType
    {
        get
        {
            return EnumCastUtil.ToIspCommType(IspType, CommType);
        }
    }
    [Column("VALUE")] public int Value { get; set; }
}
