using LanvoRix;

namespace PellaRen
{
    /// <summary>
    /// ブロック別・使用量情報画面/データ取得詳細画面要求
    /// </summary>
    public class BlockUsageDetailRequestDTO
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
        /// 検索絞込区分
        /// </summary>
        public BlockUsageDetailQueryType DetailQueryType { get; set; }

        /// <summary>
        /// 検索絞込指定日 FROM
        /// </summary>
        public DateTime DetailFromDt { get; set; }

        /// <summary>
        /// 検索絞込指定日 TO
        /// </summary>
        public DateTime DetailToDt { get; set; }

        /// <summary>
        /// 表示時間帯 FROM。(0-23)
        /// </summary>
        public int DetailFromHour { get; set; }

        /// <summary>
        /// 表示時間帯 TO。(0-23)
        /// </summary>
        public int DetailToHour { get; set; } = 23;

        /// <summary>
        /// ブロックID
        /// </summary>
        public int BlockId { get; set; }
    }
}
