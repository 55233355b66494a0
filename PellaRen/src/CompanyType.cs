using LanvoRix;
using PellaRen.Common.Const;

namespace PellaRen
{
    /// <summary>
    /// 사업자(기업) 정보
    /// </summary>
    [Table("WTICOMPANY_TYPE_TB")]
    public class CompanyType : BaseDml
    {
        /// <summary>
        /// 통신사 타입 아이디
        /// </summary>
        [Column("COMPANY_TYPE_ID")]
        public int CompanyTypeId { get; set; }

        /// <summary>
        /// 통신사 타입 키
        /// </summary>
        [Column("COMPANY_TYPE_KEY")]
        public string? CompanyTypeKey { get; set; }

        /// <summary>
        /// 회사 아이디
        /// </summary>
        [Column("COMPANY_ID")]
        public int CompanyId { get; set; }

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
        /// 프로토콜 타입
        /// </summary>
        [Column("PROTOCOL_TYPE")]
        public ProtocolType ProtocolType { get; set; }

        /// <summary>
        /// 비고
        /// </summary>
        [Column("NOTE")]
        public string? Note { get; set; }

        /// <summary>
        /// Not mapped. It wraps IspType and CommType; assigning it replaces both at once.
        /// </summary>
        public IspCommType IspCommType
        {
            get
            {
                // The getter has no fallback of its own; values that cannot be combined are
                // handled by EnumCastUtil.
                return EnumCastUtil.ToIspCommType(IspType, CommType);
            }
            set
            {
                (IspType, CommType) = EnumCastUtil.ToIspAndCommType(value);
            }
        }

        /// <summary>
        /// Not mapped. It is filled from the company join and is null otherwise.
        /// </summary>
        public string? CompanyName { get; set; }

        public string? Address { get; set; }
    }
}
