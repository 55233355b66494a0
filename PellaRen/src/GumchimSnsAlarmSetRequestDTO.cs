/*
 * Save request wrapping one ListNoticeMeterValue, which starts as an empty instance by default.
 */
using EldaVio;

namespace PellaRen
{
    public class GumchimSnsAlarmSetRequestDTO : SetRequestBaseDTO<object>
    {
        public ListNoticeMeterValue ListNoticeMeterValue { get; set; } = new ListNoticeMeterValue();
    }
}
