/*
 * Set response typed with int for the revision data request.
 */
using EldaVio;

namespace PellaRen
{
    public class TechSupportRevisionDataSetResponseDTO : SetResponseBaseDTO<int>
    {
    }
}
