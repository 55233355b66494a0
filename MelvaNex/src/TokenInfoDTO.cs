using LanvoRix;
using EldaVio;

namespace MelvaNex
{
    /// <summary>
    /// Token lookup; the identifying fields are init-only, while IsGetImage can still be set
    /// afterwards.
    /// </summary>
    public class GetTokenRequestDTO : GetRequestBaseDTO
    {
        /// <summary>
        /// Authentication code the token is requested for; init-only like ProductCode.
        /// </summary>
        public string AuthenticationCode { get; init; }
        /// <summary>
        /// 인증코드 초기화 용도 요청인 경우에만 사용
        /// </summary>
        public string AuthenticationHardCode { get; init; }
        /// <summary>
        /// Product the token belongs to; init-only, so it cannot change once the request is
        /// created.
        /// </summary>
        public ProductCode ProductCode { get; init; }
        /// <summary>
        /// Presumably controls whether the byte[] logo fields of TokenInfoDTO are filled in the
        /// response.
        /// </summary>
        public bool IsGetImage { get; set; }
        public GetTokenRequestDTO() { }
    }
    /// <summary>
    /// Response carrying TokenInfoDTO rows, including binary logos and connection endpoints.
    /// </summary>
    public class GetTokenResponseDTO : GetResponseBaseDTO<TokenInfoDTO>
    {
        public GetTokenResponseDTO() { }
    }

    /// <summary>
    /// Write request for token rows; note VpnPort, AccessServerPort and GeoServerPort default to 0
    /// when unset.
    /// </summary>
    public class SetTokenRequestDTO : SetRequestBaseDTO<TokenInfoDTO>
    {
        public SetTokenRequestDTO() { }
    }

    /// <summary>
    /// Write response echoing TokenInfoDTO rows; it adds no fields of its own.
    /// </summary>
    public class SetTokenResponseDTO : SetResponseBaseDTO<TokenInfoDTO>
    {
        public SetTokenResponseDTO() { }
    }

    /// <summary>
    /// 토큰 정보 DTO
    /// </summary>
    [Table("TOKEN_INFO")]
    public class TokenInfoDTO: BaseDml
    {
        /// <summary>
        /// 제품에 연결된 서버 정보
        /// </summary>
        [Column("SERVER_CODE")]
        public ServerCode ServerCode { get; set; }
        /// <summary>
        /// 제품코드
        /// </summary>
        [Column("PRODUCT_CODE")]
        public ProductCode ProductCode { get; set; }
        /// <summary>
        /// 웹관제코드
        /// </summary>
        [Column("WTUT_CODE")]
        public string WTutCode { get; set; }
        /// <summary>
        /// 웹관제로고
        /// </summary>
        [Column("WTUT_LOGO")]
        public byte[] WTutLogo { get; set; }
        /// <summary>
        /// 웹관제명
        /// </summary>
        [Column("WTUT_TITLE")]
        public string WTutTitle { get; set; }
        /// <summary>
        /// 웹관제타이틀명
        /// </summary>
        [Column("WTUT_TITLE_LOGO")]
        public byte[] WTutTitleLogo { get; set; }
        /// <summary>
        /// 주관리자명
        /// </summary>
        [Column("MAIN_MNG_NAME")]
        public string MainMngName { get; set; }
        /// <summary>
        /// 주관리자기관
        /// </summary>
        [Column("MAIN_MNG_ORG")]
        public string MainMngOrg { get; set; }
        /// <summary>
        /// 주관리자전화번호
        /// </summary>
        [Column("MAIN_MNG_PHONE_NO")]
        public string MainMngPhoneNo { get; set; }
        /// <summary>
        /// 부관리자명
        /// </summary>
        [Column("SUB_MNG_NAME")]
        public string SubMngName { get; set; }
        /// <summary>
        /// 부관리자기관
        /// </summary>
        [Column("SUB_MNG_ORG")]
        public string SubMngOrg { get; set; }
        /// <summary>
        /// 부관리자전화번호
        /// </summary>
        [Column("SUB_MNG_PHONE_NO")]
        public string SubMngPhoneNo { get; set; }
        /// <summary>
        /// VPN사용여부
        /// </summary>
        [Column("VPN_USE_YN")]
        public bool VpnUseYN { get; set; }
        /// <summary>
        /// VPNURL
        /// </summary>
        [Column("VPN_URL")]
        public string VpnUrl { get; set; }
        /// <summary>
        /// VPNPORT
        /// </summary>
        [Column("VPN_PORT")]
        public int VpnPort { get; set; }
        /// <summary>
        /// 접속서버URL
        /// </summary>
        [Column("ACCESS_SERVER_URL")]
        public string AccessServerUrl { get; set; }
        /// <summary>
        /// 접속서버PORT
        /// </summary>
        [Column("ACCESS_SERVER_PORT")]
        public int AccessServerPort { get; set; }
        /// <summary>
        /// 지도서버URL
        /// </summary>
        [Column("GEO_SERVER_URL")]
        public string GeoServerUrl { get; set; }
        /// <summary>
        /// 지도서버PORT
        /// </summary>
        [Column("GEO_SERVER_PORT")]
        public int GeoServerPort { get; set; }
        /// <summary>
        /// 링크키워드1
        /// </summary>
        [Column("LINK_KEYWORD")]
        public string LinkKeyword { get; set; }
        /// <summary>
        /// 링크URL1
        /// </summary>
        [Column("LINK_URL")]
        public string LinkUrl { get; set; }
        /// <summary>
        /// 링크키워드2
        /// </summary>
        [Column("LINK_KEYWORD_SUB")]
        public string LinkKeywordSub { get; set; }
        /// <summary>
        /// 링크URL2
        /// </summary>
        [Column("LINK_URL_SUB")]
        public string LinkUrlSub { get; set; }
        /// <summary>
        /// KEYLOCK사용여부(Y/N)
        /// </summary>
        [Column("KEYLOCK_USE_YN")]
        public bool KeyLockUseYN { get; set; }
        /// <summary>
        /// 서버연결여부(Y/N)
        /// </summary>
        [Column("SERVER_CONN_YN")]
        public bool ServerConnYN { get; set; }
        /// <summary>
        /// 서버메시지
        /// </summary>
        [Column("SERVER_MESSAGE")]
        public string ServerMessage { get; set; }
        /// <summary>
        /// 실시간지원여부(Y/N)
        /// </summary>
        [Column("SUPPORT_USE_YN")]
        public bool SupportUseYN { get; set; }
        /// <summary>
        /// 기간만료(일)(잔여사용일수)
        /// </summary>
        [Column("ACTIVE_DAY")]
        public int ActiveDay { get; set; }
    }
}
