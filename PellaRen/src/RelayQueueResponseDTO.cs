/*
 * A response parameterized with string that adds no members of its own.
 */
using LanvoRix;
using EldaVio;

namespace PellaRen
{
    public class RelayQueueResponseDTO : GetResponseBaseDTO<string?>
    {

    }
}
