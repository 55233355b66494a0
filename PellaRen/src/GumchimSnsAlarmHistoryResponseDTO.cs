/*
 * History response for meter-value SNS alarms, typed with HisNoticeMeterValue.
 */
using EldaVio;

namespace PellaRen
{
    public class GumchimSnsAlarmHistoryResponseDTO : GetResponseBaseDTO<HisNoticeMeterValue>
    {
    }
}
