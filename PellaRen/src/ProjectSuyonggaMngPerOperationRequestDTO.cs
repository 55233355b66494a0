/*
 * Query for the per-operation list: four filter groups, a division id, and three opt-in conditions
 * on receive failure, RM expiry and low-battery alarm.
 */
using EldaVio;

namespace PellaRen
{
    public class ProjectSuyonggaMngPerOperationRequestDTO : GetRequestBaseDTO
    {
        public FilterSectionInfo FilterSectionInfo { get; set; }
        public FilterSuyonggaInfo FilterSuyonggaInfo { get; set; }
        public FilterMeterUnitInfo FilterMeterUnitInfo { get; set; }
        public FilterRmUnitInfo FilterRmUnitInfo { get; set; }

        public int DivisionId { get; set; }

        /// <summary>
        /// Each switch pairs with a number, RcvFailMonth with IsRcvFail and RmExpireYear with
        /// IsRmExpire; an unset switch is false and its number 0.
        /// </summary>
        public bool IsRcvFail { get; set; }
        public int RcvFailMonth { get; set; }

        public bool IsRmExpire { get; set; }
        public int RmExpireYear { get; set; }

        /// <summary>
        /// 통신모듈 저전압 알람 시 조회
        /// </summary>
        public bool IsRmLowBatteryAlarm { get; set; }
    }
}
