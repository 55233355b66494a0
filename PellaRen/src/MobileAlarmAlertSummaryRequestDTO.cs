/*
 * Alarm summary query for one SuyPkMain, an AlarmAlertType and an integer Value.
 */
using LanvoRix;
using EldaVio;

namespace PellaRen
{
    public class MobileAlarmAlertSummaryRequestDTO : GetRequestBaseDTO
    {
        public string SuyPkMain { get; set; }

        public AlarmAlertType AlarmAlertType { get; set; }

        public int Value { get; set; }
    }    
}
