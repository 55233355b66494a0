using LanvoRix;
using PellaRen.Common.Const;

namespace PellaRen
{
    /// <summary>
    /// 통신요금
    /// </summary>
    [Table("WTICOMM_CHARGE_TB")]
    public class CommCharge : BaseDml
    {
        /// <summary>
        /// 통신요금 아이디
        /// </summary>
        [Column("COMM_CHARGE_ID")]
        public int CommChargeId { get; set; }

        /// <summary>
        /// 통신요금 키
        /// </summary>
        [Column("COMM_CHARGE_KEY")]
        public string CommChargeKey { get; set; } = null!;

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
        /// 계약명
        /// </summary>
        [Column("CONTRACT_NM")]
        public string ContractName { get; set; } = null!;

        /// <summary>
        /// 통신요금
        /// </summary>
        [Column("COMM_CHARGE")]
        public int Comm_Charge { get; set; }

        /// <summary>
        /// 관리자
        /// </summary>
        [Column("MNG_NM")]
        public string MngName { get; set; } = null!;

        /// <summary>
        /// 출처
        /// </summary>
        [Column("SOURCE")]
        public string Source { get; set; } = null!;

        /// <summary>
        /// 비고
        /// </summary>
        [Column("NOTE")]
        public string Note { get; set; } = null!;

        /// <summary>
        /// Not mapped. It is computed from IspType and CommType, and setting it writes both of
        /// them.
        /// </summary>
        public IspCommType IspCommType
        {
            get
            {
                // Reading it never changes state; it only combines the two enums.
                return EnumCastUtil.ToIspCommType(IspType, CommType);
            }
            set
            {
                (IspType, CommType) = EnumCastUtil.ToIspAndCommType(value);
            }
        }
    }
}
