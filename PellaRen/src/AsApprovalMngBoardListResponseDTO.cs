/*
 * Reply for the approval board list, with AsBoardExtension items and no extra fields.
 */
using LanvoRix;
using EldaVio;

namespace PellaRen;

public class AsApprovalMngBoardListResponseDTO : GetResponseBaseDTO<AsBoardExtension>
{
}
