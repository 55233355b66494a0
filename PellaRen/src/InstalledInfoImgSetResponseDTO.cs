/*
 * Save reply for installed-info images, typed to bool items.
 */
using EldaVio;

namespace PellaRen;

public class InstalledInfoImgSetResponseDTO : SetResponseBaseDTO<bool>
{
}
