using LanvoRix;

namespace PellaRen
{
    /// <summary>
    /// 통신상태불량 임계치 설정
    /// </summary>
    [Table("WTICOMM_STTUS_ALARM_THRES_SETTING_TB")]
    public class CommStatusThresSetting : BaseDml
    {
        /// <summary>
        /// 통신상태불량 타입
        /// </summary>
        [Column("COMM_STTUS_TYPE")]
        public CommStatusType CommStatusType { get; set; }

        /// <summary>
        /// 통신상태불량 타입 상세
        /// </summary>
        [Column("TYPE_DETAIL")]
        public string? TypeDetail { get; set; }

        /// <summary>
        /// 항목 값1
        /// </summary>
        [Column("ITEM_VALUE1")]
        public double? ItemVlu1 { get; set; }

        /// <summary>
        /// 항목 값2
        /// </summary>
        [Column("ITEM_VALUE2")]
        public double? ItemVlu2 { get; set; }

        /// <summary>
        /// 항목 값3
        /// </summary>
        [Column("ITEM_VALUE3")]
        public double? ItemVlu3 { get; set; }

        /// <summary>
        /// 사용 여부
        /// </summary>
        [Column("USE_YN")]
        public bool IsUse { get; set; }
    }
}
