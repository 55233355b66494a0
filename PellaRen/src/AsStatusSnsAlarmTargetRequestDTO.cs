/*
 * Target query narrowed only by an optional, nullable company name.
 */
using EldaVio;

namespace PellaRen
{
    public class AsStatusSnsAlarmTargetRequestDTO : GetRequestBaseDTO
    {
        /// <summary>
        /// 事業所名
        /// </summary>
        public string? CompanyName { get; set; }
    }
}
