/*
 * Wraps one LogFileData value, without a base response type.
 */
using LanvoRix;
using EldaVio;

namespace PellaRen
{
    public class TechSupportLogDataResponseDTO
    {
        public LogFileData LogFileData { get; set; }
    }
}
