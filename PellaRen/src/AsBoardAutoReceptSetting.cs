using LanvoRix;

namespace PellaRen
{
    /// <summary>
    /// A/S 게시판 자동접수 설정
    /// </summary>
    [Table("WTIAS_BOARD_AUTO_RECEPT_SETTING_TB")]
    public class AsBoardAutoReceptSetting : BaseDml
    {
        /// <summary>
        /// 설정 키
        /// </summary>
        [Column("AUTO_RECEPT_SETTING_KEY")]
        public string? AutoReceptSettingKey { get; set; }
        /// <summary>
        /// 계량기 검침결과 에러에 대한 자동접수 사용여부
        /// </summary>
        [Column("IS_USE_RCV_FAIL_YN")]
        public bool IsUseRcvFail { get; set; }
        /// <summary>
        /// 검침 결과 에러 지속기간
        /// </summary>
        [Column("RCV_FAIL_CONTINUE")]
        public int RcvFailContinue { get; set; }
        /// <summary>
        /// 검침 결과 에러 A/S 구분코드
        /// </summary>
        [Column("RCV_FAIL_AS_TYPE_CODE")]
        public string? RcvFailAsTypeCode { get; set; }
        /// <summary>
        /// 검침 결과 에러 AS 요청내용
        /// </summary>
        [Column("RCV_FAIL_REQ_CONTENT")]
        public string? RcvFailReqContent { get; set; }
        /// <summary>
        /// 시간이상 자동접수 사용여부
        /// </summary>
        [Column("IS_USE_METER_FAIL_TIME_ANOMALY_YN")]
        public bool IsUseMeterFailTimeAnomaly { get; set; }
        /// <summary>
        /// 시간이상 검침지속 기간
        /// </summary>
        [Column("METER_FAIL_TIME_ANOMALY_CONTINUE")]
        public int MeterFailTimeAnomalyContinue { get; set; }
        /// <summary>
        /// 시간이상 A/S 구분코드
        /// </summary>
        [Column("METER_FAIL_TIME_ANOMALY_AS_TYPE_CODE")]
        public string? MeterFailTimeAnomalyAsTypeCode { get; set; }
        /// <summary>
        /// 시간이상 AS 요청내용
        /// </summary>
        [Column("METER_FAIL_TIME_ANOMALY_REQ_CONTENT")]
        public string? MeterFailTimeAnomalyReqContent { get; set; }
        /// <summary>
        /// 계량기고장 자동접수 사용여부
        /// </summary>
        [Column("IS_USE_METER_FAIL_YN")]
        public bool IsUseMeterFail { get; set; }
        /// <summary>
        /// 계량기고장 지속기간
        /// </summary>
        [Column("METER_FAIL_CONTINUE")]
        public int MeterFailContinue { get; set; }
        /// <summary>
        /// 계량기고장 A/S 구분코드
        /// </summary>
        [Column("METER_FAIL_AS_TYPE_CODE")]
        public string? MeterFailAsTypeCode { get; set; }
        /// <summary>
        /// 계량기고장 AS 요청내용
        /// </summary>
        [Column("METER_FAIL_REQ_CONTENT")]
        public string? MeterFailReqContent { get; set; }

        /// <summary>
        /// Resolved code records for the three A/S type code strings above. They have no column
        /// mapping and are null until something fills them.
        /// </summary>
        public CommonCodeInfo? RcvFailAsTypeCodeInfo { get; set; }
        public CommonCodeInfo? MeterFailTimeAnomalyAsTypeCodeInfo { get; set; }
        public CommonCodeInfo? MeterFailAsTypeCodeInfo { get; set; }
    }
}
