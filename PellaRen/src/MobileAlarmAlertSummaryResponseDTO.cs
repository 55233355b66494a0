/*
 * Alarm summary response whose items are MobileAlarmType records; no added members.
 */
using EldaVio;

namespace PellaRen
{
    public class MobileAlarmAlertSummaryResponseDTO : GetResponseBaseDTO<MobileAlarmType>
    {
    }
}
