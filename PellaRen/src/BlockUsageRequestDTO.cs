using LanvoRix;

namespace PellaRen
{
    /// <summary>
    /// ブロック別・使用量情報画面/一覧画面要求
    /// </summary>
    public class BlockUsageRequestDTO
    {
        /// <summary>
        /// 出力情報の時系列区分 [ 1:日別, 2:週間, 3:月間 ]
        /// </summary>
        public PeriodType PeriodType { get; set; }

        /// <summary>
        /// 基準年月日（基準貯水池時刻）
        /// </summary>
        public DateTime BaseDt { get; set; }

        /// <summary>
        /// 基準年月日 FROM（基準貯水池時刻）
        /// </summary>
        public DateTime FromDt { get; set; }

        /// <summary>
        /// 基準年月日 TO（基準貯水池時刻）
        /// </summary>
        public DateTime ToDt { get; set; }

        /// <summary>
        /// 所属事業のID
        /// </summary>
        public int DivisionId { get; set; }
    }
}
