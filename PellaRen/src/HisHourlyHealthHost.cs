using LanvoRix;

namespace PellaRen
{
    /// <summary>
    /// HOST 서버 시간당 시스템 경보 항목 상태정보 모델
    /// </summary>
    [Table("WTV01HH_HEALTH_HOST")]
    public class HisHourlyHealthHost : BaseHis
    {
        #region 프로퍼티
        /// <summary>
        /// 기준일시 YYYYMMDDhhmm
        /// </summary>
        [Column("BASE_DT")]
        public string BaseDt { get; set; }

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
        /// 항목명
        /// </summary>
        [Column("ITEM_NAME")]
        public string ItemName { get; set; }

        /// <summary>
        /// 항목 상태
        /// </summary>
        [Column("ITEM_STTUS")]
        public HealthItemStatus ItemStatus { get; set; }

        /// <summary>
        /// 항목 값1 (사용률, 임계치 등)
        /// </summary>
        [Column("ITEM_VALUE1")]
        public double? ItemValue1 { get; set; }

        /// <summary>
        /// 항목 값2
        /// </summary>
        [Column("ITEM_VALUE2")]
        public double? ItemValue2 { get; set; }

        /// <summary>
        /// 항목 값3
        /// </summary>
        [Column("ITEM_VALUE3")]
        public double? ItemValue3 { get; set; }

        /// <summary>
        /// 비고
        /// </summary>
        [Column("NOTE")]
        public string Note { get; set; }
        #endregion

        #region 메서드
        /// <summary>
        /// 시간당 시스템 알림 항목 상태 정보로 형변환
        /// </summary>
        /// <returns></returns>
        public HisHourlySystemAlarm ToHisHourlySystemAlarm()
        {
            // This mirrors the DB conversion line for line so host rows map into the same
            // HisHourlySystemAlarm shape. A field added to one converter has to be added to the
            // other, or the two sources will disagree on what the alarm carries. The audit fields
            // from BaseHis are copied through unchanged. BaseDt stays as the raw YYYYMMDDhhmm
            // string, with no validation of its format.
            return new HisHourlySystemAlarm()
            {
                BaseDt = this.BaseDt,
                SystemAlarmTarget = this.SystemAlarmTarget,
                SystemAlarmType = this.SystemAlarmType,
                ItemStatus = this.ItemStatus,
                ItemName = this.ItemName,
                ItemValue1 = this.ItemValue1,
                ItemValue2 = this.ItemValue2,
                ItemValue3 = this.ItemValue3,
                Note = this.Note,
                DataSaveDt = this.DataSaveDt,
                DataSaveUser = this.DataSaveUser,
                LastUpdateDt = this.LastUpdateDt,
                LastUpdateUser = this.LastUpdateUser
            };
        }
        #endregion
    }
}
