/*
 * Holds holiday records, each a YYYYMMDD date string with a name, mapped to HOLI_DAY_INFO with the
 * BaseDml audit columns. The get request and the set request carry these records through the
 * generic bases.
 */
using LanvoRix;
using EldaVio;

namespace MelvaNex
{
    /// <summary>
    /// Declares no filter fields of its own.
    /// </summary>
    public class GetHoliDayRequestDTO : GetRequestBaseDTO
    {
        public GetHoliDayRequestDTO() { }
    }
    public class GetHoliDayResponseDTO : GetResponseBaseDTO<HoliDayInfoDTO>
    {
        public GetHoliDayResponseDTO() { }
    }

    public class SetHoliDayRequestDTO : SetRequestBaseDTO<HoliDayInfoDTO>
    {
        public SetHoliDayRequestDTO() { }
    }

    /// <summary>
    /// HOLI_DAY_INFO
    /// </summary>
    [Table("HOLI_DAY_INFO")]
    public class HoliDayInfoDTO : BaseDml
    {
        /// <summary>
        /// 일자|YYYYMMDD|공휴일일자
        /// </summary>
        [Column("DATE")]
        public string Date { get; set; }
        /// <summary>
        /// 공휴일 이름
        /// </summary>
        [Column("HOLI_DAY_NAME")]
        public string HoliDayName { get; set; }
    }
}
