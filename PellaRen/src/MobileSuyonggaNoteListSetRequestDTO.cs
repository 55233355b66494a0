/*
 * Set request carrying SuyonggaNote items; declares no members of its own.
 */
using EldaVio;

namespace PellaRen
{
    public class MobileSuyonggaNoteListSetRequestDTO : SetRequestBaseDTO<SuyonggaNote>
    {
    }
}
