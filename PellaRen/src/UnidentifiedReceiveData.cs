using LanvoRix;
using PellaRen.Common.Const;

namespace PellaRen
{
    /// <summary>
    /// 미확인 수신 데이터 정보 모델
    /// </summary>
    public class UnidentifiedReceiveData
    {
        /// <summary>
        /// RM 유닛 키
        /// </summary>
        [Column("RM_UNIT_KEY")]
        public string RmUnitKey { get; set; }

        /// <summary>
        /// 통신사 프로토콜 종류
        /// </summary>
        public IspCommType IspCommType
        {
            // IspCommType is not stored on its own. It is rebuilt on every read from IspType and
            // CommType, which are the two mapped columns ISP_TYPE and COMM_TYPE.
            get => EnumCastUtil.ToIspCommType(this.IspType, this.CommType);
            // Setting IspCommType splits it back into its two parts and overwrites both IspType
            // and CommType. The two columns therefore stay consistent with the combined value.
            set
            {
                // The round trip depends on EnumCastUtil keeping ToIspCommType and
                // ToIspAndCommType as inverses. If the two drift apart, a value written here can
                // read back differently.
                var (ispType, commType) = EnumCastUtil.ToIspAndCommType(value);
                this.IspType = ispType;
                this.CommType = commType;
            }
        }

        /// <summary>
        /// 회사 ID(계약사)
        /// </summary>
        [Column("COMPANY_ID")]
        public int CompanyId { get; set; }

        /// <summary>
        /// 회사 이름
        /// </summary>
        [Column("COMPANY_NM")]
        public string CompanyNm { get; set; }

        /// <summary>
        /// 로거 키
        /// </summary>
        [Column("DEVICE_LOGGER_KEY")]
        public string DeviceLoggerKey { get; set; }

        /// <summary>
        /// 현재 적용중인 검침 프로토콜
        /// </summary>
        [Column("PROTOCOL_TYPE")]
        public ProtocolType ProtocolType { get; set; }

        /// <summary>
        /// 최초 수신 일시
        /// </summary>
        [Column("REGISTER_DT")]
        public string FirstReceiveDateTime {  get; set; }

        /// <summary>
        /// 최종 수신 일시
        /// </summary>
        [Column("LAST_UPDUSR_DT")]
        public string LastReceiveDateTime { get; set; }

        /// <summary>
        /// 통신사 종류
        /// </summary>
        [Column("ISP_TYPE")]
        public IspType IspType { get; set; }

        /// <summary>
        /// 통신 종류
        /// </summary>
        [Column("COMM_TYPE")]
        public CommType CommType { get; set; }
    }
}
