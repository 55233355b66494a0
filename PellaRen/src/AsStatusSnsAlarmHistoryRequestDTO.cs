using LanvoRix;
using EldaVio;

namespace PellaRen
{
    /// <summary>
    /// Request for the status-alarm SMS send history of one office. TelNo may be null.
    /// SnsSendResult narrows the rows by send result. FromDateTime and ToDateTime bound the send
    /// time.
    /// </summary>
    public class AsStatusSnsAlarmHistoryRequestDTO : GetRequestBaseDTO
    {
        /// <summary> 
        /// 事業所ID
        /// </summary>
        public int CompanyId { get; set; }

        /// <summary>
        /// 電話番号
        /// </summary>
        public string? TelNo { get; set; }

        /// <summary>
        /// SNS送信日時 FROM
        /// </summary>
        public DateTime FromDateTime { get; set; }

        /// <summary>
        /// SNS送信日時 TO
        /// </summary>
        public DateTime ToDateTime { get; set; }

        /// <summary>
        /// SNS送信結果
        /// </summary>
        public SnsSendResult SnsSendResult { get; set; }
    }
}
