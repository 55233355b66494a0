/*
 * Meter-value SNS alarm response typed with ListNoticeMeterValue.
 */
using EldaVio;

namespace PellaRen
{
    public class GumchimSnsAlarmResponseDTO : GetResponseBaseDTO<ListNoticeMeterValue>
    {
    }
}
