/*
 * Response listing MeterStatusInfo rows, with a meter status filter list carried alongside them.
 */
using EldaVio;
using LanvoRix;

namespace PellaRen
{
    public class MeterJobStatusDetailAllResponseDTO : GetResponseBaseDTO<MeterStatusInfo>
    {
        public IEnumerable<MobileStatusInfo<MeterStatus>> MeterStatusFilterList { get; set; } = Enumerable.Empty<MobileStatusInfo<MeterStatus>>();
    }
}
