/*
 * Save response whose base DTO is typed with ListNoticeAsStatus.
 */
using LanvoRix;
using EldaVio;

namespace PellaRen
{
    public class AsStatusSnsAlarmSetResponseDTO : SetResponseBaseDTO<ListNoticeAsStatus>
    {
    }
}
