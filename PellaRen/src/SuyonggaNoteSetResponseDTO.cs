/*
 * Set response over SuyonggaNote items that adds nothing to its base.
 */
using EldaVio;

namespace PellaRen;

public class SuyonggaNoteSetResponseDTO : SetResponseBaseDTO<SuyonggaNote>
{
}
