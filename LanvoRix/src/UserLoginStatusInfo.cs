namespace LanvoRix
{
    /// <summary>
    /// Login state per user: tries, lock window, token and the login and logout times.
    /// </summary>
    public class UserLoginStatusInfo
    {
        public UserLoginStatusInfo()
        {
            
        }

        /// <summary>
        /// [유저] 유저 일련번호
        /// </summary>
        public int UserSeqId { get; set; }
        /// <summary>
        /// [유저] 클라이언트 타입(일반, 모바일, 배치, 데모)
        /// </summary>
        public NodeType NodeType { get; set; } // 클라이언트 타입(일반, 모바일, 배치, 데모)
        /// <summary>
        /// [유저] 로그인 시도 횟수
        /// </summary>
        public int LoginTryCnt { get; set; }
        /// <summary>
        /// [유저] 로그인 제한 시간
        /// </summary>
        public int LoginLockMinute { get; set; } 
        /// <summary>
        /// [유저] 로그인 코드
        /// </summary>
        public LoginStatusCode LoginStatusCode { get; set; }
        /// <summary>
        /// [유저] 로그인 토큰
        /// </summary>
        public string? LoginToken { get; set; }
        /// <summary>
        /// [유저] Note(에러 메시지 등 정보 적재)
        /// </summary>
        public string? Note { get; set; }

        
        /// <summary>
        /// [유저] 로그인 시간
        /// </summary>
        public DateTime LoginDateTime { get; set; }
        /// <summary>
        /// [유저] 로그인 제한 해제 시간
        /// </summary>
        public DateTime LockClearDateTime { get; set; }
        /// <summary>
        /// [유저] 로그아웃 시간
        /// </summary>
        public DateTime LogoutDateTime { get; set; }


        // NODE

        /// <summary>
        /// [정보] 저장시간
        /// </summary>
        public DateTime SaveTime { get; set; }



        /// <summary>
        /// [정보] 저장사용자 일련번호
        /// </summary>
        public int SaveUserSequenceID
        {
            get; set;
        }
        /// <summary>
        /// [정보] 저장사용자
        /// </summary>
        public string? SaveUserID
        {
            get; set;
        }
        /// <summary>
        /// [정보] 변경시간
        /// </summary>
        public DateTime ModifyTime { get; set; }

        /// <summary>
        /// [정보] 변경사용자 일련번호
        /// </summary>
        public int ModifyUserSequenceID { get; set; }
        /// <summary>
        /// [정보] 변경사용자
        /// </summary>
        public string? ModifyUserID { get; set; }

        /// <summary>
        /// Prints the login state; the login token is shown masked.
        /// </summary>
        public override string ToString()
        {
            return $"UserSeqId: {UserSeqId} / NodeType: {NodeType} / LoginTryCnt: {LoginTryCnt} / LoginLockMinute: {LoginLockMinute} / LoginStatusCode: {LoginStatusCode} / LoginToken: {(string.IsNullOrEmpty(LoginToken) ? "" : "****")} / Note: {Note} / LoginDateTime: {LoginDateTime} / LockClearDateTime: {LockClearDateTime} / LogoutDateTime: {LogoutDateTime}";
        }
    }
}
