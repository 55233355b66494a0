/*
 * Picks one log file by its LogSelectType and FileName.
 */
using LanvoRix;

namespace PellaRen
{
    public class TechSupportLogDataRequestDTO
    {
        public LogSelectType LogSelectType { get; set; }
        public string FileName { get; set; }
    }
}
