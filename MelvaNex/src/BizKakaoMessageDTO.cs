using LanvoRix;
using EldaVio;

namespace MelvaNex
{
    /// <summary>
    /// 비즈카카오 메시지 요청 DTO
    /// </summary>
    public class SendBizKakaoMessageRequestDTO : SetRequestBaseDTO<SendBizKakaoReceiver>
    {
        /// <summary>
        ///  요청 정보
        /// </summary>
        public SendBizKakaoRequest Request { get; set; }
        /// <summary>
        /// 수신자 존재 여부 체크 실행 유무
        /// </summary>
        public bool IsCheckReceiveOk { get; set; }
    }
    /// <summary>
    /// Message parameters shared by every receiver listed in SendBizKakaoMessageRequestDTO.
    /// </summary>
    public class SendBizKakaoRequest
    {
        /// <summary>
        /// 제품 코드
        /// </summary>
        public ProductCode ProductCode { get; set; }
        /// <summary>
        /// 서버 코드 => 수신자를 대응해야 하나 요청된 정보만으로 대응이 안되면 관련된 요청한 서버의 기본 수신자로 전달하기 위함
        /// </summary>
        public string ServerCode { get; set; }
        /// <summary>
        /// 메시지 유형
        /// </summary>
        public MessageType MessageType { get; set; }
        /// <summary>
        /// 전문 구분 
        /// </summary>
        public MessageTemplateType TemplateType { get; set; }
        /// <summary>
        /// 전문 구분이 전문인 경우 사용된 메시지
        /// </summary>
        public string TemplateMessage { get; set; }
    }
    /// <summary>
    /// One target of a send request; the base SetRequestBaseDTO carries a set of these.
    /// </summary>
    public class SendBizKakaoReceiver 
    {
        /// <summary>
        /// 메시지 수신자 전화번호(수신인번호)
        /// </summary>
        public string ReceiverTelNo { get; set; }
        /// <summary>
        /// 메시지 수신자 이름
        /// </summary>
        public string ReceiverName { get; set; }
    }

    /// <summary>
    /// 비즈카카오 메시지 응답 DTO
    /// </summary>
    public class SendBizKakaoMessageResponseDTO : SetResponseBaseDTO<SendBizKakaoResponse>
    {
        /// <summary>
        /// 실패 사유
        /// </summary>
        public string FailReason { get; set; }
    }
    /// <summary>
    /// Per-receiver result of a send; ReceiverTelNo ties it back to the SendBizKakaoReceiver it
    /// answers.
    /// </summary>
    public class SendBizKakaoResponse
    {
        /// <summary>
        /// 메시지 수신자 전화번호(수신인번호)
        /// </summary>
        public string ReceiverTelNo { get; set; }
        /// <summary>
        /// 메시지ID
        /// </summary>
        public long MessageId { get; set; }
        /// <summary>
        /// 메시지 상태 코드
        /// </summary>
        public SnsAlarmMessageStatus MessageStatus { get; set; }
        /// <summary>
        /// 메시지 유형 코드 => 비즈카카오 전송 유형
        /// </summary>
        public SnsAlarmMessageType MessageType { get; set; }
    }
}
