/*
 * Target save response typed with ListNoticeAsStatus, not with int like its request.
 */
using EldaVio;

namespace PellaRen
{
    public class AsStatusSnsAlarmTargetSetResponseDTO : SetResponseBaseDTO<ListNoticeAsStatus>
    {
    }
}
