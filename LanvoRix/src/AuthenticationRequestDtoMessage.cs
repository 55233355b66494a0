namespace LanvoRix
{
    /// <summary>
    /// [Server -> Client]
    /// 서버 인증 요청
    /// 클라이언트가 보내는 HardwareUniqCode 및 AuthenticationCode 정보를 검사 한 후 인증코드 반환
    /// 서버 응답 데이터는 별도의 Response DTO Message는 없으며 Common DTO Message로 전송
    /// </summary>
    public class AuthenticationRequestDtoMessage
    {
        /// <summary>
        /// No setup is done; all fields start null or at their defaults.
        /// </summary>
        public AuthenticationRequestDtoMessage()
        {
            
        }

        public string? AuthenticationCode { get; set; }
        public string? AuthenticationHardwareUniqueCode { get; set; }

        /// <summary>
        /// Product the authentication code is checked against.
        /// </summary>
        public ProductCode ProductCode { get; set; }
    }
}
