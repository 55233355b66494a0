/*
 * Job-history response typed over MeterStatusInfo; it declares no members beyond its base.
 */
using EldaVio;

namespace PellaRen
{
    public class MeterJobHistoryResponseDTO : GetResponseBaseDTO<MeterStatusInfo>
    {
    }
}
