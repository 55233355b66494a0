/*
 * Status SNS alarm response, using GetResponseBaseDTO typed with ListNoticeAsStatus.
 */
using EldaVio;

namespace PellaRen
{
    public class AsStatusSnsAlarmResponseDTO : GetResponseBaseDTO<ListNoticeAsStatus>
    {
    }
}
