using LanvoRix;

namespace MelvaNex.Model.DB
{
    /// <summary>
    /// 비즈카카오 요청 DTO
    /// </summary>
    [Table("BIZ_KAKAO_REQ_INFO")]
    public class BizKakaoReqInfoDTO : BaseDml
    {
        /// <summary>
        /// 요청ID ( Auto Generator)
        /// </summary>
        [Column("MESSAGE_REQ_ID")]
        public long MessageReqId { get; set; }
        /// <summary>
        /// 비즈카카오 서버로 보낸 요청 아이디
        /// </summary>
        [Column("MESSAGE_REQ_KEY")]
        public string MessageReqKey { get; set; }
        /// <summary>
        /// 제품 코드
        /// </summary>
        [Column("PRODUCT_CODE")]
        public ProductCode ProductCode { get; set; }
        /// <summary>
        /// 제품에 할당된 서버 코드
        /// </summary>
        [Column("SERVER_CODE")]
        public string ServerCode { get; set; }
        /// <summary>
        /// 요청 메시지 내부 식별 자료
        /// </summary>
        [Column("TAG_INFO")]
        public string TagInfo { get; set; }
        /// <summary>
        /// 메시지 유형 코드
        /// </summary>
        [Column("MESSAGE_TYPE")]
        public MessageType MessageType { get; set; }
        /// <summary>
        /// 메시지 수신자 전화번호 ( 수신인번호)
        /// </summary>
        [Column("MESSAGE_TO")]
        public string MessageTo { get; set; }
        /// <summary>
        /// 메시지
        /// </summary>
        [Column("TEXT")]
        public string  Text { get; set; }
        /// <summary>
        /// 메시지 발신자 전화번호 ( 발신인번호)
        /// </summary>
        [Column("MESSAGE_FROM")]
        public string  MessageFrom { get; set; }
        /// <summary>
        /// 메시지 템플릿 코드
        /// </summary>
        [Column("TEMPLATE_CODE")]
        public string TemplateCode { get; set; }
    }
}
