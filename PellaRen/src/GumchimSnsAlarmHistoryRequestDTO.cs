using LanvoRix;
using EldaVio;

namespace PellaRen
{
    /// <summary>
    /// Unlike the status-alarm history request, TelNo here is non-nullable. FilterSuyonggaInfo
    /// starts as a new instance.
    /// </summary>
    public class GumchimSnsAlarmHistoryRequestDTO : GetRequestBaseDTO
    {
        /// <summary> 
        /// スリンク選択情報
        /// </summary>
        public FilterSuyonggaInfo FilterSuyonggaInfo { get; set; } = new FilterSuyonggaInfo();

        /// <summary>
        /// SNS送信日時 FROM
        /// </summary>
        public DateTime FromDateTime { get; set; }

        /// <summary>
        /// SNS送信日時 TO
        /// </summary>
        public DateTime ToDateTime { get; set; }

        /// <summary>
        /// 電話番号
        /// </summary>
        public string TelNo { get; set; }

        /// <summary>
        /// SNS送信結果
        /// </summary>
        public SnsSendResult SnsSendResult { get; set; }
    }
}
