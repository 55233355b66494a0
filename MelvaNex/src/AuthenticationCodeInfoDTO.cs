/*
 * Carries authentication code records between callers through get and set request and response
 * envelopes. AuthenticationCodeInfoDTO maps to table AUTHENTICATION_CODE_INFO through Table and
 * Column attributes and inherits the register and update audit columns from BaseDml. Three of the
 * envelopes only fix their generic base to AuthenticationCodeInfoDTO and add no members.
 */
using LanvoRix;
using EldaVio;

namespace MelvaNex
{
    /// <summary>
    /// Its base is not generic, so this request names no record type and declares no filter fields
    /// of its own.
    /// </summary>
    public class GetAuthenticationCodeRequestDTO : GetRequestBaseDTO
    {
        public GetAuthenticationCodeRequestDTO() { }
    }
    public class GetAuthenticationCodeResponseDTO : GetResponseBaseDTO<AuthenticationCodeInfoDTO>
    {
        public GetAuthenticationCodeResponseDTO() { }
    }
    public class SetAuthenticationCodeRequestDTO : SetRequestBaseDTO<AuthenticationCodeInfoDTO>
    {
        public SetAuthenticationCodeRequestDTO() { }
    }
    public class SetAuthenticationCodeResponseDTO : SetResponseBaseDTO<AuthenticationCodeInfoDTO>
    {
        public SetAuthenticationCodeResponseDTO() { }
    }

    /// <summary>
    /// 해당 인증 코드 정보 DTO
    /// </summary>
    [Table("AUTHENTICATION_CODE_INFO")]
    public class AuthenticationCodeInfoDTO : BaseDml
    {
        /// <summary>
        /// 인증코드
        /// </summary>
        [Column("AUTH_CODE")]
        public string AuthenticationCode { get; set; }
        /// <summary>
        /// 인증코드명
        /// </summary>
        [Column("AUTH_CODE_NAME")]
        public string AuthenticationCodeName { get; set; }
        /// <summary>
        /// 인증코드사용여부
        /// </summary>
        [Column("CODE_USE_YN")]
        public bool CodeUseYN { get; set; }
        /// <summary>
        /// 인증코드비고
        /// </summary>
        [Column("NOTE")]
        public string Note { get; set; }
    }
}
