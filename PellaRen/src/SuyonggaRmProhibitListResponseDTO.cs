/*
 * List response whose items are TargetInfo records; it adds nothing to its base.
 */
using EldaVio;

namespace PellaRen;

public class SuyonggaRmProhibitListResponseDTO : GetResponseBaseDTO<TargetInfo>
{
}
