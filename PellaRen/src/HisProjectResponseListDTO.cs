/*
 * HisProject list response with no fields of its own.
 */
using EldaVio;

namespace PellaRen
{
    public class HisProjectResponseListDTO : GetResponseBaseDTO<HisProject>
    {
    }
}
