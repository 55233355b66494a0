/*
 * Target save response typed with ListNoticeMeterValue, not with string like its request.
 */
using EldaVio;

namespace PellaRen
{
    public class GumchimSnsAlarmTargetSetResponseDTO : SetResponseBaseDTO<ListNoticeMeterValue>
    {
    }
}
