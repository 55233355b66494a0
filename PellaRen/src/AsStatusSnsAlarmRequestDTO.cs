using EldaVio;

namespace PellaRen
{
    /// <summary>
    /// Gets the status-alarm notice settings for one office. TelNo is nullable, so it may be left
    /// unset.
    /// </summary>
    public class AsStatusSnsAlarmRequestDTO : GetRequestBaseDTO
    {
        /// <summary>
        /// 事業所ID
        /// </summary>
        public int CompanyId { get; set; }

        /// <summary>
        /// 電話番号
        /// </summary>
        public string? TelNo { get; set; }
    }
}
