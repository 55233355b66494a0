/*
 * Returns AlarmAlertGroup entries, defaulting to an empty sequence rather than null.
 */
using System.Collections.Generic;
using System.Linq;

namespace PellaRen
{
    public class MobileAlarmTypeResponseDTO
    {
        public IEnumerable<AlarmAlertGroup> AlarmAlertGroup { get; set; } = Enumerable.Empty<AlarmAlertGroup>();
    }
}
