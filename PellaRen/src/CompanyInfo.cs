using LanvoRix;

namespace PellaRen
{
    /// <summary>
    /// 회사 정보
    /// </summary>
    [Table("WTICOMPANY_INFO_TB")]
    public class CompanyInfo : BaseDml
    {
        /// <summary>
        /// 회사 아이디
        /// </summary>
        [Column("COMPANY_ID")]
        public int CompanyId { get; set; }

        /// <summary>
        /// 회사 키
        /// </summary>
        [Column("COMPANY_KEY")]
        public string? CompanyKey { get; set; }

        /// <summary>
        /// 회사 명
        /// </summary>
        [Column("COMPANY_NM")]
        public string? CompanyName { get; set; }

        /// <summary>
        /// 회사 설명
        /// </summary>
        [Column("COMPANY_DESC")]
        public string? CompanyDesc { get; set; }

        /// <summary>
        /// 디바이스 타입
        /// </summary>
        [Column("DEVICE_TYPE")]
        public DeviceType DeviceType { get; set; }

        /// <summary>
        /// 주소
        /// </summary>
        [Column("ADDRESS")]
        public string? Address { get; set; }

        /// <summary>
        /// 역할 설명
        /// </summary>
        [Column("ROLE_DESC")]
        public string? RoleDesc { get; set; }

        /// <summary>
        /// 관리 부서
        /// </summary>
        [Column("MNG_DEPARTMENT")]
        public string? MngDepartment { get; set; }

        /// <summary>
        /// 담당자 이름
        /// </summary>
        [Column("MNG_NM")]
        public string MngName { get; set; } = null!;

        /// <summary>
        /// 담당자 전화번호
        /// </summary>
        [Column("MNG_TEL_NO")]
        public string? MngTelNo { get; set; }

        /// <summary>
        /// 담당자 핸드폰 번호
        /// </summary>
        [Column("MNG_PHONE_NO")]
        public string MngPhoneNo { get; set; } = null!;

        /// <summary>
        /// 비고
        /// </summary>
        [Column("NOTE")]
        public string? Note { get; set; }

        /// <summary>
        /// 사용 여부
        /// </summary>
        [Column("USE_YN")]
        public bool IsUse { get; set; }

        /// <summary>
        /// 소속 인증 코드
        /// </summary>
        [Column("AFFILIATION_AUTHENTICATION_CODE")]
        public string? AffiliationAuthenticationCode { get; set; }

        /// <summary>
        /// 기관 코드
        /// </summary>
        [Column("AGENCY_CODE")]
        public string? AgencyCode { get; set; }

        /// <summary>
        /// Not mapped. It is the resolved code record for AgencyCode and stays null until something
        /// looks it up.
        /// </summary>
        public CommonCodeInfo? AgencyCodeInfo { get; set; }
    }
}
