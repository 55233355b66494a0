/*
 * Set response carrying SuyonggaNote items; adds no members.
 */
using EldaVio;

namespace PellaRen
{
    public class MobileSuyonggaNoteListSetResponseDTO : SetResponseBaseDTO<SuyonggaNote>
    {
    }
}
