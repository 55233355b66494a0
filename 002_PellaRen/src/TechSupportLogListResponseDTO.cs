using EldaVio;
using FenteTro.Database.Local;

namespace PellaRen
{
    /// <summary>
    /// Returns log file info rows.
    /// </summary>
    public class TechSupportLogListResponseDTO : GetResponseBaseDTO<LogFileInfo>
    {

    }
}
