/*
 * Single-item set response for DivisionInfo, adding no members to the base.
 */
using EldaVio;

namespace PellaRen
{
    public class DivisionInfoSetResponseDTO : SetResponseSingleBaseDto<DivisionInfo>
    {
        public DivisionInfoSetResponseDTO()
        {
        }
    }
}
