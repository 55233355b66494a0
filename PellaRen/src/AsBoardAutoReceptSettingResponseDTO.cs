/*
 * Reply holding one nullable AsBoardAutoReceptSetting, without any shared base class.
 */
namespace PellaRen;

public class AsBoardAutoReceptSettingResponseDTO
{
    public AsBoardAutoReceptSetting? AsBoardAutoReceptSetting { get; set; }
}
