using LanvoRix;
using EldaVio;

namespace MelvaNex
{
    /// <summary>
    /// Health alarm query narrowed by product; ProductCode is init-only, so it is fixed once the
    /// request is built.
    /// </summary>
    public class GetHealthnoticeAlarmRequestDTO : GetRequestBaseDTO
    {
        public ProductCode ProductCode { get; init; }
        /// <summary>
        /// Unlike ProductCode this is settable after construction.
        /// </summary>
        public string WTutCode { get; set; }
        public GetHealthnoticeAlarmRequestDTO() { }
    }
    /// <summary>
    /// Response with HealthAlarmNoticeDTO rows, which extend BaseHis rather than BaseDml, so they
    /// carry save audit columns instead of register columns.
    /// </summary>
    public class GetHealthNoticeAlarmResponseDTO : GetResponseBaseDTO<HealthAlarmNoticeDTO>
    {
        public GetHealthNoticeAlarmResponseDTO() { }
    }

    /// <summary>
    /// Write request for health alarm rows; the table key spans BaseDt, ProductCode, ServerCode,
    /// SystemAlarmTarget and SystemAlarmType.
    /// </summary>
    public class SetHealthNoticeAlarmRequestDTO : SetRequestBaseDTO<HealthAlarmNoticeDTO>
    {
        public SetHealthNoticeAlarmRequestDTO() { }
    }

    /// <summary>
    /// Write response echoing HealthAlarmNoticeDTO rows; it adds no fields of its own.
    /// </summary>
    public class SetHealthNoticeAlarmResponseDTO : SetResponseBaseDTO<HealthAlarmNoticeDTO>
    {
        public SetHealthNoticeAlarmResponseDTO() { }
    }

    /// <summary>
    /// 헬스노티스 알람 Table: HEALTH_ALARM_NOTICE
    /// </summary>
    [Table("HEALTH_ALARM_NOTICE")]
    public class HealthAlarmNoticeDTO: BaseHis
    {
        /// <summary>
        /// 기준일자 PK1
        /// </summary>
        [Column("BASE_DT")]
        public string BaseDt { get; set; }
        /// <summary>
        /// 제품코드 PK2
        /// </summary>
        [Column("PRODUCT_CODE")]
        public ProductCode ProductCode { get; set; }
        /// <summary>
        /// 서버코드 PK3
        /// </summary>
        [Column("SERVER_CODE")]
        public string ServerCode { get; set; }
        /// <summary>
        /// 시스템알람대상 PK4
        /// </summary>
        [Column("SYSTEM_ALARM_TARGET")]
        public SystemAlarmTarget SystemAlarmTarget { get; set; }
        /// <summary>
        /// 시스템알람유형 PK5
        /// </summary>
        [Column("SYSTEM_ALARM_TYPE")]
        public SystemAlarmType SystemAlarmType { get; set; }
        /// <summary>
        /// 항목명
        /// CPU/MEMORY : HOST
        /// DISK/SAASCONFERENCE/SAASMOBILE/SAASORIGIN{ID} : 
        /// DRIVELETTER OR SERVICEID
        /// </summary>
        [Column("ITEM_NAME")]
        public string ItemName { get; set; }
        /// <summary>
        /// 항목상태 0:정상, 1:경고, 2:오류
        /// </summary>
        [Column("ITEM_STTUS")]
        public HealthItemStatus ItemStatus { get; set; }
        /// <summary>
        /// 항목값1
        /// CPU : CPU 사용량(%)
        /// MEMORY : PHYSICAL MEMORY USE(MB)
        /// DISK : USE SUM(MB)
        /// SAASCONFERENCE : CONFERENCERECORDING USE(MB)
        /// SAASMOBILE : 가용 노드수
        /// SAASORIGIN{ID} : 가용 노드수
        /// </summary>
        [Column("ITEM_VALUE1")]
        public double? ItemValue1 { get; set; }
        /// <summary>
        /// 항목값2
        /// MEMORY : PHYSICAL MEMORY USABLE(MB)
        /// DISK : TOTAL SIZE SUM(MB)
        /// </summary>
        [Column("ITEM_VALUE2")]
        public double? ItemValue2 { get; set; }
        /// <summary>
        /// 항목값3
        /// MEMORY : PHYSICAL MEMORY CACHED(MB)
        /// </summary>
        [Column("ITEM_VALUE3")]
        public double? ItemValue3 { get; set; }
        /// <summary>
        /// 메시지내용
        /// 예) "CPU 사용량 90% 이상"
        /// </summary>
        [Column("NOTE")]
        public string Note { get; set; }
    }
}
