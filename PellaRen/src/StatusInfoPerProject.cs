namespace PellaRen
{
    /// <summary>
    /// 프로젝트별 현황 정보
    /// </summary>
    public class StatusInfoPerProject
    {
        /// <summary>
        /// 프로젝트 정보
        /// </summary>
        public HisProject ProjectInfo { get; set; }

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
