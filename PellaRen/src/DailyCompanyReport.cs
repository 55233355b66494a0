using LanvoRix;

namespace PellaRen
{   
    /// <summary>
    /// ISP and communication-type report with company identity and the project mapping added.
    /// </summary>
    public class DailyCompanyReport : DailyIspCommTypeReport
    {
        /// <summary>
        /// 업체 ID
        /// </summary>
        [Column("COMPANY_ID")]

        public int CompanyId { get; set; }

        /// <summary>
        /// 업체 이름
        /// </summary>
        [Column("COMPANY_NM")]

        public string? CompanyName { get; set; }
 
        /// <summary>
        /// 프로젝트 업체 맵핑 ID
        /// </summary>
        [Column("PROJECT_COMPANY_MAP_ID")]

        public int ProjectCompanyMapId { get; set; }

        /// <summary>
        /// 사업자
        /// </summary>
        [Column("ISP_TYPE")]

        public IspType IspType { get; set; }

        /// <summary>
        /// 통신방식
        /// </summary>
        [Column("COMM_TYPE")]

        public CommType CommType { get; set; }
    }
}
