/*
 * Response carrying LogFileInfo items through GetResponseBaseDTO.
 */
using EldaVio;

namespace PellaRen
{
    public class TechSupportLogListResponseDTO : GetResponseBaseDTO<LogFileInfo>
    {

    }
}
