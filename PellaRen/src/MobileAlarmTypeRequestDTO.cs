/*
 * Names the single AlarmAlertType whose alarm types are requested.
 */
using LanvoRix;

namespace PellaRen
{
    public class MobileAlarmTypeRequestDTO
    {
        public AlarmAlertType AlarmAlertType { get; set; }
    }
}
