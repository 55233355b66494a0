/*
 * Plain detail response that holds a single WorkBoardExtension and has no base type.
 */
namespace PellaRen;

public class WorkBoardDetailResponseDTO
{
    public WorkBoardExtension WorkBoard { get; set; }
}
