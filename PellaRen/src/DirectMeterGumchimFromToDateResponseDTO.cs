namespace PellaRen
{
    /// <summary>
    /// 対象日FROM～TOの取得DTO
    /// </summary>
    public class DirectMeterGumchimFromToDateResponseDTO
    {
        /// <summary>
        /// 対象日FROM
        /// </summary>
        public DateTime FromDateTime { get; set; }

        /// <summary>
        /// 対象日TO
        /// </summary>
        public DateTime ToDateTime { get; set; }
    }
}
