using LanvoRix;

namespace PellaRen
{
    /// <summary>
    /// RM 유닛 작업 유형별 현황
    /// </summary>
    public class StatusInfoPerMeterJobMngType
    {
        /// <summary>
        /// 계량기 작업 유형
        /// </summary>
        public MeterJobMngType MeterJobMngType { get; set; }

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
