/*
 * Change history reply whose items are TargetInfo records, adding nothing.
 */
using EldaVio;

namespace PellaRen;

public class HisSuyonggaChangeListResponseDTO : GetResponseBaseDTO<TargetInfo>
{
}
