/*
 * List reply whose items are DeviceAlarmExceptSettingExtension records, adding nothing.
 */
using EldaVio;

namespace PellaRen;

public class DeviceAlarmExceptSettingListResponseDTO : GetResponseBaseDTO<DeviceAlarmExceptSettingExtension>
{
}
