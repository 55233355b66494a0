/*
 * Registration-target query narrowed by an optional FilterSuyonggaSearch, which stays null unless
 * it is set.
 */
using EldaVio;

namespace PellaRen
{
    public class GumchimSnsAlarmRegistrationTargetRequestDTO : GetRequestBaseDTO
    {
        /// <summary> 
        /// スリンク検索情報
        /// </summary>
        public FilterSuyonggaSearch? FilterSuyonggaSearch { get; set; }
    }
}
