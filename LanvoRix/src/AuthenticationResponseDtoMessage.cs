namespace LanvoRix
{
    /// <summary>
    /// [Server -> Client]
    /// 서버 인증 응답
    /// HardwareUniqCode와 AuthenticationCode를 검사 한 후 결과 코드 및 인증코드 반환
    /// 단, Header에 AuthenticationCode와 HardwareUniqCode를 적재하여 REST API 호출
    /// </summary>
    public class AuthenticationResponseDtoMessage
    {
        /// <summary>
        /// This type has no members yet; the reply itself goes back in the common message.
        /// </summary>
        public AuthenticationResponseDtoMessage()
        {
            
        }
    }
}
