/*
 * Save response for meter-value alarms, typed with ListNoticeMeterValue.
 */
using EldaVio;

namespace PellaRen;

public class GumchimSnsAlarmSetResponseDTO : SetResponseBaseDTO<ListNoticeMeterValue>
{
}
