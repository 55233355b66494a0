/*
 * Links an authentication code to a ServerCode with a note, mapped to TOKEN_MAP_INFO with the
 * BaseDml audit columns, and wraps these links in get and set request and response envelopes. The
 * get request declares no filter fields of its own, and the other three only fix their generic
 * payload to TokenMapInfoDTO.
 */
using LanvoRix;
using EldaVio;

namespace MelvaNex
{
    public class GetTokenMapRequestDTO : GetRequestBaseDTO
    {
        public GetTokenMapRequestDTO() { }
    }
    public class GetTokenMapResponseDTO : GetResponseBaseDTO<TokenMapInfoDTO>
    {
        public GetTokenMapResponseDTO() { }
    }

    public class SetTokenMapRequestDTO : SetRequestBaseDTO<TokenMapInfoDTO>
    {
        public SetTokenMapRequestDTO() { }
    }

    public class SetTokenMapResponseDTO : SetResponseBaseDTO<TokenMapInfoDTO>
    {
        public SetTokenMapResponseDTO() { }
    }

    /// <summary>
    /// TOKEN_MAP_INFO 테이블
    /// </summary>
    [Table("TOKEN_MAP_INFO")]
    public class TokenMapInfoDTO : BaseDml
    {
        /// <summary>
        /// 인증코드
        /// </summary>
        [Column("AUTH_CODE")]
        public string AuthenticationCode { get; set; }
        /// <summary>
        /// 서버코드
        /// </summary>
        [Column("SERVER_CODE")]
        public ServerCode ServerCode { get; set; }
        /// <summary>
        /// 비고
        /// </summary>
        [Column("NOTE")]
        public string Note { get; set; }
    }
}
