using LanvoRix;

namespace PellaRen
{
    /// <summary>
    /// 통신사 프로토콜별 현황 정보
    /// </summary>
    public class StatusInfoPerIspCommType
    {
        /// <summary>
        /// 통신사 프로토콜 정보
        /// </summary>
        public IspCommType IspCommType { get; set; }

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
