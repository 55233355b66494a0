namespace PellaRen
{
    /// <summary>
    /// 유저 기본 정보 모델
    /// </summary>
    public class UserBasicData
    {
        /// <summary>
        /// 유저 시퀀스 ID
        /// </summary>
        public int UserSeqId { get; set; }

        /// <summary>
        /// 유저 ID
        /// </summary>
        public string UserId { get; set; }

        /// <summary>
        /// 유저 이름
        /// </summary>
        public string UserName { get; set; }

        /// <summary>
        /// 소속 1
        /// </summary>
        public string Org1 { get; set; }

        /// <summary>
        /// 소속 2
        /// </summary>
        public string Org2 { get; set; }

        /// <summary>
        /// 번호1 (유선 전화번호)
        /// </summary>
        public string? TelNo { get; set; }

        /// <summary>
        /// 번호 2 (무선 전화번호)
        /// </summary>
        public string? PhoneNo { get; set; }

        /// <summary>
        /// 데이터 진행과정 포맷
        /// </summary>
        /// <returns></returns>
        public string ToDisplayFormat()
        {
            // TelNo is nullable, so a missing number renders as an empty tail after the final
            // slash. Org2 and PhoneNo are not part of this display.
            return $"등록자  {Org1} / {UserName} ({UserId}) / {TelNo}";
        }
    }
}
