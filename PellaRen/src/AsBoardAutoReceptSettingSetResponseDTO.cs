/*
 * Save reply for one AsBoardAutoReceptSetting via the single-item response base.
 */
using EldaVio;

namespace PellaRen;

public class AsBoardAutoReceptSettingSetResponseDTO : EldaVio.SetResponseSingleBaseDto<AsBoardAutoReceptSetting>
{
}
