/*
 * Save request for one AsBoardAutoReceptSetting via the single-item set base.
 */
using EldaVio;

namespace PellaRen;

public class AsBoardAutoReceptSettingSetRequestDTO : EldaVio.SetRequestSingleBaseDto<AsBoardAutoReceptSetting>
{
}
