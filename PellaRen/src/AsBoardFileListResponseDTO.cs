/*
 * List reply whose items are AsBoardFile records, adding no fields.
 */
using EldaVio;

namespace PellaRen;

public class AsBoardFileListResponseDTO : GetResponseBaseDTO<AsBoardFile>
{
}
