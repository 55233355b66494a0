/*
 * Response for the around-a-point meter job query, listing MeterStatusInfo rows.
 */
using EldaVio;
using LanvoRix;

namespace PellaRen
{
    public class MeterJobStatusDetailAroundResponseDTO : GetResponseBaseDTO<MeterStatusInfo>
    {
    }
}
