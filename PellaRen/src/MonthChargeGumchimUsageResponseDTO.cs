/*
 * Monthly charge usage response that carries TaxGumchimSend records, three totals and three
 * FilterStatusInfo lists. The totals are the status count, the not-completed count and the
 * abnormal count. The list names match the status lists in MonthChargeGumchimUsageRequestDTO.
 * Counts default to zero and lists to empty sequences, so an unset total reads as 0.
 */
using EldaVio;
using System.Linq;

namespace PellaRen
{
    /// <summary>
    /// Because the lists default to Enumerable.Empty, filling one means assigning a new collection
    /// rather than adding items to it.
    /// </summary>
    public class MonthChargeGumchimUsageResponseDTO : GetResponseBaseDTO<TaxGumchimSend>
    {
        ///<summary>
        ///取得値結果送信状況用の利用者状態数
        ///</summary>
        public int GumchimSendStatusTotalCount { get; set; }

        /// <summary>
        /// 取得値結果送信未了数
        /// </summary>
        public int GumchimSendNotCompleteTotalCount { get; set; }

        /// <summary>
        /// 取得値結果送信異常数
        /// </summary>
        public int GumchimSendAbnormalTotalCount { get; set; }

        /// <summary>
        /// TaxSendStatusList:取得値結果送信用リスト
        /// 取得値結果送信ステータスのリスト
        /// keyにコード値(文字列を入れる)がvalueに名称が入る
        /// </summary>
        public IEnumerable<FilterStatusInfo> TaxSendStatusList { get; set; } = Enumerable.Empty<FilterStatusInfo>();

        /// <summary>
        /// 発送不可データ判定リスト
        /// 発送不可データチェックのためのフィルター
        /// keyにコード値(文字列)がValueに値が入る
        /// </summary>
        public IEnumerable<FilterStatusInfo> UnableTaxSendStatusList { get; set; } = Enumerable.Empty<FilterStatusInfo>();

        /// <summary>
        /// 発送不可データ判定リスト
        /// 発送不可データチェックのためのフィルター
        /// keyにコード値(文字列)がValueに値が入る
        /// </summary>
        public IEnumerable<FilterStatusInfo> SuyonggaStatusByGumchimIl { get; set; } = Enumerable.Empty<FilterStatusInfo>();
    }
}
