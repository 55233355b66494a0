using LanvoRix;
using EldaVio;

namespace PellaRen
{
    /// <summary>
    /// Selects the send-detail rows for one due date, send time, send worker and issue round,
    /// filtered by send status.
    /// </summary>
    public class MonthChargeGumchimSendDetailRequest : GetRequestBaseDTO
    {
        /// <summary>
        /// 納期
        /// </summary>
        public DateTime NabgiDate { get; set; }

        /// <summary>
        /// 取得値結果送信日時
        /// </summary>
        public DateTime GumchimSendDateTime { get; set; }

        /// <summary>
        /// 送信担当者
        /// </summary>
        public int SendWorkerId { get; set; }

        /// <summary>
        /// 交付回
        /// </summary>
        public int GumchimIl { get; set; }

        /// <summary>
        /// 取得値結果送信ステータス
        /// </summary>
        public TaxGumChimSendStatus TaxGumChimSendStatus { get; set; }
    }
}
