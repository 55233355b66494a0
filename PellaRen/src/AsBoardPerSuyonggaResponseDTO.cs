/*
 * Per-Suyongga list reply with AsBoardExtension items, adding no fields.
 */
using EldaVio;

namespace PellaRen;

public class AsBoardPerSuyonggaResponseDTO : GetResponseBaseDTO<AsBoardExtension>
{
}
