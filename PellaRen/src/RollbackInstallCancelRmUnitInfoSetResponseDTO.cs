/*
 * Set response typed to TargetInfo that adds an IgnoreCount, 0 by default.
 */
namespace PellaRen
{
    public class RollbackInstallCancelRmUnitInfoSetResponseDTO : EldaVio.SetResponseBaseDTO<TargetInfo>
    {
        public int IgnoreCount { get; set; }
        public RollbackInstallCancelRmUnitInfoSetResponseDTO()
        {
        }
    }
}
