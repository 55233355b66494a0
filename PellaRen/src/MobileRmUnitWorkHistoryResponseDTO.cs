/*
 * Response listing MobileRmUnitWorkHistory rows.
 */
using EldaVio;

namespace PellaRen
{
    public class MobileRmUnitWorkHistoryResponseDTO : GetResponseBaseDTO<MobileRmUnitWorkHistory>
    {
    }
}
