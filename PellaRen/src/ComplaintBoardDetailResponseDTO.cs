/*
 * Detail reply holding one nullable ComplaintBoardExtension and nothing else.
 */
namespace PellaRen;

public class ComplaintBoardDetailResponseDTO
{
    public ComplaintBoardExtension? ComplaintBoard { get; set; }
}
