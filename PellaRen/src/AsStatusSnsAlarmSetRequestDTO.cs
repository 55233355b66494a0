/*
 * Save request wrapping one ListNoticeAsStatus, which starts as an empty instance rather than
 * null.
 */
using EldaVio;

namespace PellaRen
{
    public class AsStatusSnsAlarmSetRequestDTO : SetRequestBaseDTO<object>
    {
        public ListNoticeAsStatus ListNoticeAsStatus { get; set; } = new ListNoticeAsStatus();
    }
}
