/*
 * Registration-target query narrowed only by an optional, nullable company name.
 */
using EldaVio;

namespace PellaRen
{
    public class AsStatusSnsAlarmRegistrationTargetRequestDTO : GetRequestBaseDTO
    {
        /// <summary>
        /// 事業所名
        /// </summary>
        public string? CompanyName { get; set; }
    }
}
