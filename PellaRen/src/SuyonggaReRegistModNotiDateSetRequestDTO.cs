/*
 * ModNotiDate set request whose items are plain strings; adds no members.
 */
using EldaVio;

namespace PellaRen
{
    public class SuyonggaReRegistModNotiDateSetRequestDTO : SetRequestBaseDTO<string>
    {

    }
}
