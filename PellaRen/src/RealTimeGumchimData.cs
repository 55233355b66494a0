using System.Collections.Generic;
using LanvoRix;

namespace PellaRen
{
    /// <summary>
    /// 실시간 검침 데이터 모델
    /// </summary>
    public class RealTimeGumchimData : TargetInfo
    {
        /// <summary>
        /// 관리 구분
        /// </summary>
        public MngType? MngType { get; set; }
        /// <summary>
        /// 기기 상태
        /// </summary>
        public List<DeviceAlarmStatus> DeviceAlarmStatusList { get; set; } = new List<DeviceAlarmStatus>();
        /// <summary>
        /// 사용 상태
        /// </summary>
        public List<AbnormalUsedType> AbnormalUsedTypeList { get; set; } = new List<AbnormalUsedType>();
        /// <summary>
        /// 통신 상태
        /// </summary>
        public List<CommStatusType> CommStatusTypeList { get; set; } = new List<CommStatusType>();
    }
}
