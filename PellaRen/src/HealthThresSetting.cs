using LanvoRix;

namespace PellaRen
{
    /// <summary>
    /// 점검타입 설정 임계치 모델
    /// </summary>
    [Table("WTIHEALTH_THRES_SETTING_TB")]
    public class HealthThresSetting : BaseDml
    {
        #region 프로퍼티
        /// <summary>
        /// 시스템 경보 대상 (DB,HOST,WEB 등)
        /// </summary>
        [Column("SYSTEM_ALARM_TARGET")]
        public SystemAlarmTarget SystemAlarmTarget { get; set; }
        
        /// <summary>
        /// 시스템 경보 분류 (HDD,CPU,MEMORY 등)
        /// </summary>
        [Column("SYSTEM_ALARM_TYPE")]
        public SystemAlarmType SystemAlarmType { get; set; }
        
        
        /// <summary>
        /// 타입 상세 정보
        /// </summary>
        [Column("TYPE_DETAIL")]
        public string TypeDetail { get; set; }
        
        /// <summary>
        /// 항목 값1 (사용률, 임계치 등)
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
        /// 항목 값4
        /// </summary>
        [Column("ITEM_VALUE4")]
        public double? ItemVlu4 { get; set; }

        /// <summary>
        /// 비고
        /// </summary>
        [Column("NOTE")]
        public string Note { get; set; }
        
        /// <summary>
        /// 사용 여부
        /// </summary>
        [Column("USE_YN")]
        public bool IsUse { get; set; }
        #endregion
    }
}
