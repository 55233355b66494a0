using EldaVio;

namespace PellaRen
{
    /// <summary>
    /// The type is fully qualified as PellaRen.TargetInfo, which ties it to this namespace's
    /// TargetInfo even if another imported namespace has one.
    /// </summary>
    public class RmTargetChangeStatusBoardListResponseDTO : GetResponseBaseDTO<PellaRen.TargetInfo>
    {
    }
}
