/*
 * Set response over string items that adds nothing to its base.
 */
using EldaVio;

namespace PellaRen;

public class SuyonggaRmProhibitSetResponseDTO : SetResponseBaseDTO<string>
{
}
