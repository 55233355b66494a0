/*
 * Target list response typed with ListNoticeAsStatus, the same type as the alarm response.
 */
using EldaVio;

namespace PellaRen
{
    public class AsStatusSnsAlarmTargetResponseDTO : GetResponseBaseDTO<ListNoticeAsStatus>
    {
    }
}
