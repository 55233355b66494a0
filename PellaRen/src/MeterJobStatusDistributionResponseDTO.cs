/*
 * Response for the status distribution query, listing MeterStatusInfo rows.
 */
using EldaVio;
using LanvoRix;

namespace PellaRen
{
    public class MeterJobStatusDistributionResponseDTO : GetResponseBaseDTO<MeterStatusInfo>
    {
    }
}
