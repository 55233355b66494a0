using LanvoRix;
using System;

namespace PellaRen
{
    /// <summary>
    /// RM 유닛 개통취소 그리드 세부사항
    /// </summary>
    public class RmUnitCancelRowList
    {
        /// <summary>
        /// 등록일자
        /// </summary>
        public DateTime? RegisterDateTime { get; set; }
        /// <summary>
        /// RM 유닛 키
        /// </summary>
        public string RmUnitKey { get; set; }
        /// <summary>
        /// 계약사명
        /// </summary>
        public string CompanyName { get; set; }
        /// <summary>
        /// 표시형태
        /// </summary>
        public DisplayType DisplayType { get; set; }
        /// <summary>
        /// 제조번호
        /// </summary>
        public string SerialNo { get; set; }
        /// <summary>
        /// IMEI UUID
        /// </summary>
        public string ImeiUuid { get; set; }
        /// <summary>
        /// 로거 키
        /// </summary>
        public string DeviceLoggerKey { get; set; }
        /// <summary>
        /// CTN (전화번호)
        /// </summary>
        public string Ctn { get; set; }
        /// <summary>
        /// 사유
        /// </summary>
        public string CancelReason { get; set; }
        /// <summary>
        /// 등록일
        /// </summary>
        public DateTime? CancelDateTime { get; set; }
        /// <summary>
        /// 정보
        /// </summary>
        public UserBasicData CancelUserBasicData { get; set; } = new UserBasicData();
        /// <summary>
        /// RM 유닛 정보
        /// </summary>
        public RmUnitInfo RmUnitInfo { get; set; } = new RmUnitInfo();
    }
}
