/*
 * List response whose items are SuyonggaLink records; it adds nothing to its base.
 */
using EldaVio;

namespace PellaRen
{
    public class HisSuyonggaLinkListResponseDTO : GetResponseBaseDTO<SuyonggaLink>
    {
    }
}
