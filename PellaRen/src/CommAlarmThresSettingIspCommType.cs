/*
 * Adds ISP type and comm type columns to the inherited threshold columns, and offers a combined
 * IspCommType that EnumCastUtil converts to and from the pair.
 */
using LanvoRix;
using PellaRen.Common.Const;

namespace PellaRen
{
    /// <summary>
    /// 통신경보 임계치 설정(통신사업자별 통신방식별)
    /// </summary>
    [Table("WTICOMM_ALARM_THRES_SETTING_ISP_COMM_TYPE_TB")]
    public class CommAlarmThresSettingIspCommType : CommAlarmThresSetting
    {
        /// <summary>
        /// 통신사업자 종류
        /// </summary>
        [Column("ISP_TYPE")]
        public IspType IspType { get; set; }

        /// <summary>
        /// 통신방식 종류
        /// </summary>
        [Column("COMM_TYPE")]
        public CommType CommType { get; set; }

        /// <summary>
        /// Stores nothing itself: get composes the value from IspType and CommType, and set splits
        /// it back into both at once, so the views stay in step.
        /// </summary>
        public IspCommType IspCommType
        {
            get
            {
                return EnumCastUtil.ToIspCommType(IspType, CommType);
            }
            set
            {
                (IspType, CommType) = EnumCastUtil.ToIspAndCommType(value);
            }
        }
    }
}
