using LanvoRix;
using EldaVio;

namespace MelvaNex
{
    /// <summary>
    /// 토큰 이력 정보 DTO
    /// </summary>
    [Table("HIS_TOKEN_INFO")]
    public class HisTokenInfoDTO : BaseDml
    {
        /// <summary>
        /// 토큰 이력 아이디
        /// </summary>
        [Column("HIS_TOKEN_ID")]
        public int HisTokenId { get; set; }
        /// <summary>
        /// 인증코드
        /// </summary>
        [Column("AUTHENTICATION_CODE")]
        public string AuthenticationCode { get; set; }
        /// <summary>
        /// 제품코드
        /// </summary>
        [Column("PRODUCT_CODE")]
        public ProductCode ProductCode { get; set; }
        /// <summary>
        /// 서버 정보
        /// </summary>
        [Column("SERVER_INFO")]
        public string ServerInfo { get; set; }
        /// <summary>
        /// 노드 정보
        /// </summary>
        [Column("NODE_INFO")]
        public string NodeInfo { get; set; }
        /// <summary>
        /// 노드 유형
        /// </summary>
        [Column("NODE_TYPE")]
        public LanvoRix.NodeType NodeType { get; set; }
        /// <summary>
        /// 버전 정보
        /// </summary>
        [Column("VERSION_INFO")]
        public string VersionInfo { get; set; }
        /// <summary>
        /// 전화번호
        /// </summary>
        [Column("PHONE_NO")]
        public string PhoneNo { get; set; }
        /// <summary>
        /// 비고
        /// </summary>
        [Column("NOTE")]
        public string Note { get; set; }
    }
}
