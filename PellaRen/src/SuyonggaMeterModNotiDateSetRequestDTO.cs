using LanvoRix;
using EldaVio;

namespace PellaRen
{
    /// <summary>
    /// Updates meter-maintenance notice dates; MeterModNotiType decides whether all columns or only
    /// the specific column are written.
    /// </summary>
    public class SuyonggaMeterModNotiDateSetRequestDTO : SetRequestBaseDTO<SuyonggaMeterModNotiDateCell>
    {
        /// <summary>
        /// MeterModNotiType.All 을 선택 시 해당 날짜에 전체 콜럼을 업데이트 
        /// MeterModNotiType.SpecificType 을 선택 시 해당 날짜에 상세 콜럼을 업데이트 
        /// </summary>
        public MeterModNotiType MeterModNotiType     { get; set; }
    }


    /// <summary>
    /// One row to update, with the customer key, maintenance key and updating user.
    /// </summary>
    public class SuyonggaMeterModNotiDateCell
    {
        /// <summary>
        /// 수용가 PK 값(기존 내수번호)
        /// </summary>
        public string SuyPkMain { get; set; }
        /// <summary>
        /// Identifies which maintenance entry of the customer the update applies to.
        /// </summary>
        public string MeterMaintenaceKey { get; set; }
        public int UpdUsrSeqId { get; set; }
    }
}
