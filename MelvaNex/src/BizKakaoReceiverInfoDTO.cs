using LanvoRix;

namespace MelvaNex
{
    /// <summary>
    /// BizKakao 수신자 정보 DTO
    /// </summary>
    [Table("BIZ_KAKAO_RECEIVER_INFO")]
    public class BizKakaoReceiverInfoDTO
    {
        /// <summary>
        /// 제품 코드
        /// </summary>
        [Column("PRODUCT_CODE")]
        public ProductCode ProductCode { get; set; }
        /// <summary>
        /// 서버코드
        /// </summary>
        [Column("SERVER_CODE")]
        public string ServerCode { get; set; }
        /// <summary>
        /// 사용자 전화번호
        /// </summary>
        [Column("RECEIVER_TEL_NO")]
        public string ReceiverTelNo { get; set; }
        /// <summary>
        /// 사용자 이름
        /// </summary>
        [Column("RECEIVER_NM")]
        public string ReceiverName { get; set; }
        /// <summary>
        /// 근무시간에 수신 여부(Y/N)
        /// </summary>
        [Column("WORK_HOUR_YN")]
        public bool IsWorkHour { get; set; }
        /// <summary>
        /// 공휴일에 수신 여부(Y/N)
        /// </summary>
        [Column("HOLIDAY_YN")]
        public bool IsHoliday { get; set; }
        /// <summary>
        /// 토요일에 수신 여부(Y/N)
        /// </summary>
        [Column("SATURDAY_YN")]
        public bool IsSaturday { get; set; }
        /// <summary>
        /// 일요일에 수신 여부(Y/N)
        /// </summary>
        [Column("SUNDAY_YN")]
        public bool IsSunday { get; set; }
        /// <summary>
        /// 수신 사용 여부(Y/N)
        /// </summary>
        [Column("USE_YN")]
        public bool IsUse { get; set; }
    }
}
