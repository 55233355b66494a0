using EldaVio;

namespace PellaRen
{
    /// <summary>
    /// FilterSuyonggaInfo starts as a new instance. TelNo is nullable here.
    /// </summary>
    public class GumchimSnsAlarmRequestDTO : GetRequestBaseDTO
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
        public string? TelNo { get; set; }
    }
}
