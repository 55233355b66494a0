/*
 * Suyongga maintenance detail reply holding one nullable TargetInfo.
 */
namespace PellaRen;

public class HisSuyonggaMaintenanceDetailResponseDTO
{
    public TargetInfo? TargetInfo { get; set; }
}
