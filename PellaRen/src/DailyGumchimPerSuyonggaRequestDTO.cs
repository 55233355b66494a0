using EldaVio;

namespace PellaRen
{
    /// <summary>
    /// Daily readings for one meter. SuyPkMain is the meter number and user key joined by a dot.
    /// The three status strings are nullable, so each may be left unset.
    /// </summary>
    public class DailyGumchimPerSuyonggaRequestDTO : GetRequestBaseDTO
    {
        /// <summary>
        /// 水道メータ番号+ドット+利用者PK（負荷分散対応でギャップありあり値のみ）
        /// </summary>
        public string? SuyPkMain { get; set; }

        /// <summary>
        /// 取得間隔の開始日時
        /// </summary>
        public DateTime FromDateTime { get; set; }

        /// <summary>
        /// 取得間隔の終了日時
        /// </summary>
        public DateTime ToDateTime { get; set; }

        /// <summary>
        /// DeviceStatus:メータ状態
        /// </summary>
        public string? DeviceStatus { get; set; }

        /// <summary>
        /// AbnormalStatus:異常状態
        /// </summary>
        public string? AbnormalStatus { get; set; }

        /// <summary>
        /// CommStatusType:通信状態
        /// </summary>
        public string? CommStatusType { get; set; }
    }
}
