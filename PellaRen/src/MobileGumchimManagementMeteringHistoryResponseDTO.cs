/*
 * History response whose items are MeteringHistoryData records.
 */
using EldaVio;

namespace PellaRen
{
    public class MobileGumchimManagementMeteringHistoryResponseDTO : GetResponseBaseDTO<MeteringHistoryData>
    {
    }
}
