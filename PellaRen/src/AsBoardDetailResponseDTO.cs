/*
 * Detail reply holding one nullable AsBoardExtension and nothing else.
 */
namespace PellaRen;

public class AsBoardDetailResponseDTO
{
    public AsBoardExtension? AsBoard { get; set; }
}
