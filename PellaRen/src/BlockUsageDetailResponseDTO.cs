using LanvoRix;
using EldaVio;

namespace PellaRen
{
    /// <summary>
    /// ブロック別・使用量情報画面/データ取得詳細画面応答
    /// </summary>
    public class BlockUsageDetailResponseDTO : GetResponseBaseDTO<RefBlockUsageDetail>
    {
        /// <summary>
        /// 出力情報の時系列区分 [ 1:日別, 2:週間, 3:月間 ]
        /// </summary>
        public PeriodType PeriodType { get; set; }
    }
}
