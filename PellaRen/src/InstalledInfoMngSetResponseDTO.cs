/*
 * Installed-info save result whose item type is bool.
 */
using EldaVio;

namespace PellaRen
{
    public class InstalledInfoMngSetResponseDTO : SetResponseBaseDTO<bool>
    {
    }
}
