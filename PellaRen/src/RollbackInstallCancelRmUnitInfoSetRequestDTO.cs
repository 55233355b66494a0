/*
 * Set request carrying TargetInfo items through the EldaVio base, with nothing added.
 */
namespace PellaRen
{
    public class RollbackInstallCancelRmUnitInfoSetRequestDTO : EldaVio.SetRequestBaseDTO<TargetInfo>
    {
        public RollbackInstallCancelRmUnitInfoSetRequestDTO()
        {
        }
    }
}
