using LanvoRix;

namespace PellaRen
{
    /// <summary>
    /// RM 유닛 변경 이력에 대한 모델
    /// </summary>
    public class RmUnitChangeHistory
    {
        /// <summary>
        /// 날짜
        /// </summary>
        public string? Date { get; set; }

        /// <summary>
        /// 교체,이동 등 타입
        /// </summary>
        public RmUnitChangeCountType RmUnitChangeCountType { get; set; }

        /// <summary>
        /// 수용가(참고)
        /// </summary>
        public string? Content { get; set; }
    }
}
