namespace PellaRen
{
    /// <summary>
    /// 회사별 현황 정보
    /// </summary>
    public class StatusInfoPerCompany
    {
        /// <summary>
        /// 회사 정보
        /// </summary>
        public CompanyInfo CompanyInfo { get; set; }

        /// <summary>
        /// 비율
        /// </summary>
        public double Per { get; set; }

        /// <summary>
        /// 개수
        /// </summary>
        public int Cnt { get; set; }
    }
}
