/*
 * List reply whose items are AsBoardAutoApprovalSetting records, with nothing added.
 */
using EldaVio;

namespace PellaRen;

public class AsBoardAutoApprovalSettingResponseDTO : GetResponseBaseDTO<AsBoardAutoApprovalSetting>
{
}
