/*
 * Save request for DeviceAlarmExceptSetting records, adding no fields of its own.
 */
using EldaVio;

namespace PellaRen;

public class DeviceAlarmExceptSettingSetRequestDTO : SetRequestBaseDTO<DeviceAlarmExceptSetting>
{
}
