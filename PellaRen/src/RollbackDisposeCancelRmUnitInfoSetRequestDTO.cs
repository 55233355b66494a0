/*
 * Set request carrying TargetInfo items through the EldaVio base, with nothing added.
 */
namespace PellaRen
{
    public class RollbackDisposeCancelRmUnitInfoSetRequestDTO : EldaVio.SetRequestBaseDTO<TargetInfo>
    {
        public RollbackDisposeCancelRmUnitInfoSetRequestDTO()
        {
        }
    }
}
