/*
 * Save reply typed to DeviceAlarmExceptSetting, adding no fields of its own.
 */
using EldaVio;

namespace PellaRen;

public class DeviceAlarmExceptSettingSetResponseDTO : SetResponseBaseDTO<DeviceAlarmExceptSetting>
{
}
