/*
 * List query by project using four filter objects. None of them has an initializer, so each starts
 * null.
 */
using LanvoRix;
using EldaVio;

namespace PellaRen
{
    public class MeterJobListByProjectRequestDTO: GetRequestBaseDTO
    {
        public FilterSectionInfo FilterSectionInfo { get; set; }
        public FilterSuyonggaInfo FilterSuyonggaInfo { get; set; }
        public FilterMeterUnitInfo FilterMeterUnitInfo { get; set; }
        public FilterRmUnitInfo FilterRmUnitInfo { get; set; }
    }
}
