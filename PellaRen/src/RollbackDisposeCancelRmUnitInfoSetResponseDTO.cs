/*
 * Set response typed to TargetInfo, adding no members to the base.
 */
namespace PellaRen
{
    public class RollbackDisposeCancelRmUnitInfoSetResponseDTO : EldaVio.SetResponseBaseDTO<TargetInfo>
    {
        public RollbackDisposeCancelRmUnitInfoSetResponseDTO()
        {
        }
    }
}
