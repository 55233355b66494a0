using LanvoRix;

namespace PellaRen
{
    /// <summary>
    /// One row per notification sent to a company. The count columns are a snapshot taken when the
    /// notification was built, not live values. The two nullable flags are tri-state: null means
    /// the request was not yet made or no final result has arrived, and false means it failed.
    /// ActualMessageId stays 0 until the messaging service assigns an ID.
    /// </summary>
    [Table("WTIHIS_NOTICE_AS_STATUS_TB")]
    public class HisNoticeAsStatus : BaseDml
    {
        #region properties

        // 메시지 고유 ID
        [Column("MESSAGE_ID")]
        public long MessageId { get; set; }

        // 알림을 보낸 시각 (SNS 이력 테이블의 RST_SEND_DT)
        [Column("NOTICE_DT")]
        public string NoticeDt { get; set; }

        // 업체 ID
        [Column("COMPANY_ID")]
        public int CompanyId { get; set; }

        // MDM DB에서 조회한 시점 기준 대기 건수
        [Column("STACK_READY_COUNT")]
        public int StackReadyCount { get; set; }

        // MDM DB에서 조회한 시점 기준 진행 건수
        [Column("STACK_PROCESSING_COUNT")]
        public int StackProcessingCount { get; set; }

        // MDM DB에서 조회한 시점 기준 신생 건수
        [Column("NEW_COUNT")]
        public int NewCount { get; set; }

        // 알림 메시지 문자열
        [Column("NOTICE_MESSAGE")]
        public string NoticeMessage { get; set; }

        // 수신자의 업무 폰 번호
        [Column("PHONE_NUMBER")]
        public string PhoneNumber { get; set; }

        // 요청 성공 여부(NULL : 요청 전)
        [Column("NOTICE_REQUEST_SUCCESS_YN")]
        public bool? NoticeRequestSuccessYn { get; set; }

        // 최종 성공 여부(NULL : 최종 결과 수신 전)
        [Column("NOTICE_SUCCESS_YN")]
        public bool? NoticeSuccessYn { get; set; }

        // 성공 혹은 실패 사항에 대한 세부사항
        [Column("NOTICE_SUCCESS_DETAIL")]
        public string? NoticeSuccessDetail { get; set; }

        // SNS에 보낸 알림 요청 문자열
        [Column("RST_NOTICE")]
        public string RstNotice { get; set; }

        // SNS에 보낸 수신자 정보
        [Column("RECEIVER")]
        public string Receiver { get; set; }

        // SNS에서 자동발급한 실제 전송 메시지 ID
        [Column("ACTUAL_MESSAGE_ID")]
        public long ActualMessageId { get; set; } = 0;

        // SNS에서 자동발급한 실제 전송 메시지 타입
        [Column("ACTUAL_MESSAGE_TYPE")]
        public SnsAlarmMessageType? ActualMessageType { get; set; }

        // SNS에서 전송받은 처리 결과 문자열
        [Column("BIZ_FINAL_RESULT")]
        public string? BizFinalResult { get; set; }

        // SNS에서 전송받은 처리 오류 코드
        [Column("BIZ_ERROR_CODE")]
        public string? BizErrorCode { get; set; }

        // SNS에서 전송받은 SNS쪽 메시지 수신 일시
        [Column("BIZ_RECEIVE_TIME")]
        public string? BizReceiveTime { get; set; }

        #endregion properties

        #region relative

        // 업체 정보
        public CompanyInfo? CompanyInfo { get; set; }

        #endregion
    }
}
