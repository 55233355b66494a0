namespace LanvoRix
{
    /// <summary>
    /// Header carried with each message: sender and receiver keys, login identity, timestamps and
    /// the result code. Strings default to "" so readers need no null checks.
    /// </summary>
    public class CommonDtoHeader
    {
        // 송신자 / 수신자 정보
        public string SendNodeKey { get; set; } = "";   // Server / Client 구분
        public string SendUserKey { get; set; } = "";
        public string SendCommKey { get; set; } = "";
        public string ReceiveNodeKey { get; set; } = "";   // Server / Client 구분
        public string ReceiveUserKey { get; set; } = "";
        public string ReceiveCommKey { get; set; } = "";

        // 메세지 설계
        public VersionInfo VersionInfo { get; set; }
        /// <summary>
        /// Together with VersionInfo this describes the message format; no defaults are set, so
        /// both start at the enum or type default.
        /// </summary>
        public NodeType NodeType { get; set; }
        
        // 메세지 생성 시간 / 수정 시간
        public DateTime CreateMessageTime { get; set; }
        public DateTime ModifyMessageTime { get; set; }

        // 로그인 토큰 / 유저 정보
        public string LoginToken { get; set; } = "";
        public string UserId { get; set; } = "";
        public string PhoneNumber { get; set; } = "";
        public string NodeInfo { get; set; } = "";

        // 처리 결과 코드 / 메세지
        public ResultCode ResultCode { get; set; }
        public ResultErrorCode ResultErrorCode { get; set; }
        public string ResultErrorMessage { get; set; } = "";
    }
}
