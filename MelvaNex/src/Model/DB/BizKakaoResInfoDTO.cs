using LanvoRix;

namespace MelvaNex.Model.DB
{
    /// <summary>
    /// 비즈카카오 응답 정보
    /// </summary>
    [Table("BIZ_KAKAO_RES_INFO")]
    public class BizKakaoResInfoDTO : BaseDml
    {
        /// <summary>
        /// 요청ID
        /// </summary>
        [Column("MESSAGE_REQ_ID")]
        public long MessageReqId { get; set; }
        /// <summary>
        /// 메시지ID
        /// </summary>
        [Column("MESSAGE_ID")]
        public long MessageId { get; set; }
        /// <summary>
        /// 메시지유형코드
        /// </summary>
        [Column("BIZ_MESSAGE_TYPE")]
        public SnsAlarmMessageType BizMessageType { get; set; }
        /// <summary>
        /// 메시지 상태 코드
        /// </summary>
        [Column("BIZ_MESSAGE_STTUS")]
        public SnsAlarmMessageStatus  BizMessageStatus { get; set; }
        /// <summary>
        /// 응답코드
        /// </summary>
        [Column("RES_CODE")]
        public string ResCode { get; set; }
        /// <summary>
        /// 응답메시지
        /// </summary>
        [Column("RES_MESSAGE")]
        public string ResMessage { get; set; }
        /// <summary>
        /// 요청내용
        /// </summary>
        [Column("REQ_CONTENT")]
        public string ReqContent { get; set; }
        /// <summary>
        /// 응답내용
        /// </summary>
        [Column("RES_CONTENT")]
        public string ResContent { get; set; }
    }
}
