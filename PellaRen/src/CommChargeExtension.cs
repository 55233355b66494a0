using LanvoRix;

namespace PellaRen
{
    /// <summary>
    /// 통신요금
    /// </summary>
    public class CommChargeExtension : CommCharge
    {
        /// <summary>
        /// 단위사업장 수.
        /// </summary>
        [Column("RM_UNIT_COUNT")]
        public int RmUnitCount { get; set; }
    }
}
