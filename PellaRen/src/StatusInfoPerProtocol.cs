using LanvoRix;

namespace PellaRen
{
    /// <summary>
    /// 프로토콜별 현황 정보
    /// </summary>
    public class StatusInfoPerProtocol
    {
        /// <summary>
        /// 프로토콜 종류
        /// </summary>
        public ProtocolType ProtocolType { get; set; }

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
