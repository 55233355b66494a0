using EldaVio;

namespace PellaRen
{
    /// <summary>
    /// Every date field is nullable and may be unset when no cycle applies. DiffEffectiveRange is
    /// the threshold for the half-cycle check.
    /// </summary>
    public class GumchimPerCycleResponseDTO : GetResponseBaseDTO<GumchimDataPerCycle>
    {
        /// <summary>
        /// 1/2周期判定の閾値
        /// </summary>
        public double? DiffEffectiveRange { get; set; }

        /// <summary>
        /// 基準日開始日
        /// </summary>
        public DateTime? BaseStartDateTime { get; set; }

        /// <summary>
        /// 基準日終了日
        /// </summary>
        public DateTime? BaseEndDateTime { get; set; }

        /// <summary>
        /// 第１周期：開始日時
        /// </summary>
        public DateTime? FirstCycleStartDateTime { get; set; }

        /// <summary>
        /// 第１周期：終了日時
        /// </summary>
        public DateTime? FirstCycleEndDateTime { get; set; }

        /// <summary>
        /// 第２周期：開始日時
        /// </summary>
        public DateTime? SecondCycleStartDateTime { get; set; }

        /// <summary>
        /// 第２周期：終了日時
        /// </summary>
        public DateTime? SecondCycleEndDateTime { get; set; }
    }
}
