using LanvoRix;
using EldaVio;
using FenteTro.Database.Local;

namespace PellaRen
{
    /// <summary>
    /// Wraps the contents of one log file.
    /// </summary>
    public class TechSupportLogDataResponseDTO
    {
        public LogFileData LogFileData { get; set; }
    }
}
