/*
 * Save reply typed to AsBoardAutoApprovalSetting, with no fields of its own.
 */
using EldaVio;

namespace PellaRen;

public class AsBoardAutoApprovalSettingSetResponseDTO : SetResponseBaseDTO<AsBoardAutoApprovalSetting>
{
}
