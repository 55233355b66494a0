/*
 * List response of SuyonggaNoteExtension items that adds nothing to its base.
 */
using EldaVio;

namespace PellaRen;

public class SuyonggaNoteListResponseDTO : GetResponseBaseDTO<SuyonggaNoteExtension>
{
}
