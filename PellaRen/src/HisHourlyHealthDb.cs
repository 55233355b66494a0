using LanvoRix;

namespace PellaRen
{
    /// <summary>
    /// DB 시간당 시스템 경보 항목 상태정보 모델
    /// </summary>
    [Table("WTV01HH_HEALTH_DB")]
    public class HisHourlyHealthDb : BaseHis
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
            // This is a field-by-field copy into the shared hourly alarm shape, which lets DB rows
            // be handled alongside other health sources. Any column added to this class or to
            // HisHourlySystemAlarm must be added here too, or it is silently left at its default.
            // The audit fields DataSaveDt, DataSaveUser, LastUpdateDt and LastUpdateUser come from
            // the BaseHis base and are carried over so the alarm keeps the original save and
            // update trail. BaseDt stays a YYYYMMDDhhmm string and is not parsed.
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
