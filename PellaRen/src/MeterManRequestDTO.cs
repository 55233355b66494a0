using LanvoRix;
using EldaVio;

namespace PellaRen
{
    /// <summary>
    /// Meter reader lookup within one division.
    /// </summary>
    public class MeterManRequestDTO : GetRequestBaseDTO
    {
        public int DivisionId { get; set; }

        /// <summary>
        /// 철거 수용가 제외 여부
        /// </summary>
        public bool IsSuyClosureExcept { get; set; } = true;
    }
}
