/*
 * Job-history GIS response whose items are MeterStatusInfo records via the generic base.
 */
using EldaVio;

namespace PellaRen
{
    public class MeterJobHistoryGisInfoResponseDTO : GetResponseBaseDTO<MeterStatusInfo>
    {
    }
}
