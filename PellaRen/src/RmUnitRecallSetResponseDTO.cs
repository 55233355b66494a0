/*
 * Set response typed to RmUnitInfo, adding no members to the base.
 */
namespace PellaRen
{
    public class RmUnitRecallSetResponseDTO : EldaVio.SetResponseBaseDTO<RmUnitInfo>
    {
        public RmUnitRecallSetResponseDTO()
        {
        }
    }
}
