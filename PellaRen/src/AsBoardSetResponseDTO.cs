/*
 * Save reply typed to AsBoard through the shared set-response base.
 */
using EldaVio;

namespace PellaRen;

public class AsBoardSetResponseDTO : SetResponseBaseDTO<AsBoard>
{
}
