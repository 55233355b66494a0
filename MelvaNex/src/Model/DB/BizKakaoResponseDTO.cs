using LanvoRix;

namespace MelvaNex.Model.DB
{
    /// <summary>
    /// 비즈카카오 응답 DTO
    /// </summary>
    [Table("BIZ_KAKAO_RES_INFO")]
    public class BizKakaoResponseDTO : BaseDml
    {
        /// <summary>
        /// 메시지 수신자 전화번호(수신인번호)
        /// </summary>
        [Column("MESSAGE_TO")]
        public string ReceiverTelNo { get; set; }
        /// <summary>
        /// 요청 ID
        /// </summary>
        [Column("MESSAGE_REQ_ID")]
        public long MessageReqId { get; set; }
        /// <summary>
        /// 메시지ID
        /// </summary>
        [Column("MESSAGE_ID")]
        public long MessageId { get; set; }
        /// <summary>
        /// 메시지 유형 코드
        /// </summary>
        [Column("BIZ_MESSAGE_TYPE")]
        public SnsAlarmMessageType BizMessageType { get; set; }
        /// <summary>
        /// 메시지 상태 코드
        /// </summary>
        [Column("BIZ_MESSAGE_STTUS")]
        public SnsAlarmMessageStatus BizMessageStatus { get; set; }
    }
}
