/*
 * Detail response whose items are SuyonggaNote records; it adds nothing to its base.
 */
using EldaVio;

namespace PellaRen;

public class SuyonggaNoteDetailResponseDTO : GetResponseBaseDTO<SuyonggaNote>
{
}
