using LanvoRix;

namespace PellaRen
{
    #region 장비 경보 제외 설정 히스토리
    /// <summary>
    /// History copy of an exclusion row. It inherits every column of DeviceAlarmExceptSetting and
    /// adds the HIS_* audit columns. ManipulationType tells whether the row was inserted, updated
    /// or deleted. HisId is long, unlike the int IDs in the other tables.
    /// </summary>
    [Table("WTIHIS_DEVICE_ALARM_EXCEPT_SETTING_TB")]
    public class HisDeviceAlarmExceptSetting : DeviceAlarmExceptSetting
    {
        // 히스토리 고유 ID
        [Column("HIS_ID")]
        public long HisId { get; set; }

        // 히스토리 Key
        [Column("HIS_KEY")]
        public string HisKey { get; set; }

        // 히스토리 등록 일시
        [Column("HIS_REGISTER_DT")]
        public string HisRegisterDt { get; set; }

        // 히스토리 등록자 구글 ID
        [Column("HIS_REGISTER_USER")]
        public string HisRegisterUser { get; set; }

        // 히스토리 등록자 ID
        [Column("HIS_REGISTER_USER_SEQ_ID")]
        public int HisRegisterUserSeqId { get; set; }

        // 데이터 조작 타입(1: 입력(INSERT), 2: 수정(UPDATE), 3: 삭제(DELETE))
        [Column("MANIPULATION_TYPE")]
        public ManipulationType ManipulationType { get; set; }

    }
    #endregion
}
