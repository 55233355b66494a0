/*
 * Request type for AsBoardAutoReceptSetting that declares no fields at all.
 */
namespace PellaRen;

public class AsBoardAutoReceptSettingRequestDTO
{
}
