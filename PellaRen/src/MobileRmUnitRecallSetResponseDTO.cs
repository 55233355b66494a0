/*
 * Response for the RM unit recall save, typed over object.
 */
using EldaVio;

namespace PellaRen
{
    public class MobileRmUnitRecallSetResponseDTO : SetResponseBaseDTO<object>
    {
        
    }
}
