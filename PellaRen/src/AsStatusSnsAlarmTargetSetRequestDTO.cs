/*
 * Target save request whose base DTO payload type is int.
 */
using EldaVio;

namespace PellaRen
{
    public class AsStatusSnsAlarmTargetSetRequestDTO : SetRequestBaseDTO<int>
    {
    }
}
