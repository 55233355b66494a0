/*
 * Response for the status SNS alarm history query, typed with HisNoticeAsStatus records.
 */
using EldaVio;

namespace PellaRen
{
    public class AsStatusSnsAlarmHistoryResponseDTO : GetResponseBaseDTO<HisNoticeAsStatus>
    {
    }
}
