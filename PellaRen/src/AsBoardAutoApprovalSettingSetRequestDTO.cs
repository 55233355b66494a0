/*
 * Save request for AsBoardAutoApprovalSetting records, with no fields of its own.
 */
using EldaVio;

namespace PellaRen;

public class AsBoardAutoApprovalSettingSetRequestDTO : SetRequestBaseDTO<AsBoardAutoApprovalSetting>
{
}
