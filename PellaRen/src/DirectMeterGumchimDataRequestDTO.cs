using EldaVio;

namespace PellaRen
{
    /// <summary>
    /// SuyPkMain is declared non-nullable but has no initializer.
    /// </summary>
    public class DirectMeterGumchimDataRequestDTO : GetRequestBaseDTO
    {
        /// <summary>
        /// 対象日時 FROM
        /// </summary>
        public DateTime FromDateTime { get; set; }

        /// <summary>
        /// 対象日時 TO
        /// </summary>
        public DateTime ToDateTime { get; set; }

        /// <summary>
        /// 水道メータ番号+ドット+利用者PK（負荷分散対応でギャップありあり値のみ）
        /// </summary>
        public string SuyPkMain { get; set; }
    }
}
