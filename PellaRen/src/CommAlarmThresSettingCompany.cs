using LanvoRix;

namespace PellaRen
{
    /// <summary>
    /// 통신경보 임계치 설정(기업별)
    /// </summary>
    [Table("WTICOMM_ALARM_THRES_SETTING_COMPANY_TB")]
    public class CommAlarmThresSettingCompany : CommAlarmThresSetting
    {
        /// <summary>
        /// 회사 아이디
        /// </summary>
        [Column("COMPANY_ID")]
        public int CompanyId { get; set; }
    }
}
