namespace PellaRen
{
    /// <summary>
    /// 入力情報値の取得要求DTO
    /// </summary>
    public class DirectMeterGumchimRegistInfoRequestDTO
    {
        /// <summary>
        /// 水道メータ番号+ドット+利用者PK（負荷分散対応でギャップありあり値のみ）
        /// </summary>
        public string SuyPkMain { get; set; }

        /// <summary>
        /// 現地取得日（基準貯水池時刻）
        /// </summary>
        public DateTime GumchimDt { get; set; }
    }
}
