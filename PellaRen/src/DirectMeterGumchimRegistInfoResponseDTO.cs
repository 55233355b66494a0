namespace PellaRen
{
    /// <summary>
    /// 入力情報値の取得DTO
    /// </summary>
    public class DirectMeterGumchimRegistInfoResponseDTO
    {
        /// <summary>
        /// 調定年月
        /// </summary>
        public string? NotificationMonth { get; set; }

        /// <summary>
        /// 前回:現地取得メーター値（基準貯水池時刻）
        /// </summary>
        public double? BeforeMeterValue { get; set; }

        /// <summary>
        /// 前回:現地取得使用量（基準貯水池時刻）
        /// </summary>
        public double? BeforeUsagedValue { get; set; }
    }
}
