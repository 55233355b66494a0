/*
 * Response whose items are BlockInfo records, carried through GetResponseBaseDTO.
 */
using EldaVio;

namespace PellaRen
{
    public class BlockResponseDTO : GetResponseBaseDTO<BlockInfo>
    {

    }
}
