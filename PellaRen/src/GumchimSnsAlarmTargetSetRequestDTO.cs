/*
 * Target save request whose base DTO payload type is string.
 */
using EldaVio;

namespace PellaRen
{
    public class GumchimSnsAlarmTargetSetRequestDTO : SetRequestBaseDTO<string>
    {
    }
}
