/*
 * Request for menu groups with no fields beyond GetRequestBaseDTO.
 */
using EldaVio;

namespace PellaRen
{
    public class MenuGroupRequestDTO : GetRequestBaseDTO
    {

    }
}
