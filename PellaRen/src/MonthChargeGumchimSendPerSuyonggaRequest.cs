using EldaVio;

namespace PellaRen
{
    /// <summary>
    /// SuyPkMain is nullable. FromDateTime and ToDateTime bound the send time.
    /// </summary>
    public class MonthChargeGumchimSendPerSuyonggaRequest : GetRequestBaseDTO
    {
        /// <summary>
        /// 水道メータ番号+ドット+利用者PK（負荷分散対応でギャップありあり値のみ）
        /// </summary>
        public string? SuyPkMain { get; set; }

        /// <summary>
        /// 取得値結果送信日時 FROM
        /// </summary>
        public DateTime FromDateTime { get; set; }

        /// <summary>
        /// 取得値結果送信日時 TO
        /// </summary>
        public DateTime ToDateTime { get; set; }
    }
}
