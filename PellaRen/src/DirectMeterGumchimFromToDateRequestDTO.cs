namespace PellaRen
{
    /// <summary>
    /// 対象日FROM～TOの取得要求DTO
    /// </summary>
    public class DirectMeterGumchimFromToDateRequestDTO
    {
        /// <summary>
        /// 基準日
        /// </summary>
        public DateTime BaseDateTime { get; set; } = DateTime.Now;
    }
}
