/*
 * A plain class with no base type that takes a WorkBoardKey and an IsIncludeAttachFiles flag.
 */
namespace PellaRen;

public class ProjectWorkBoardDetailRequestDTO
{
    public string WorkBoardKey { get; set; }
    public bool IsIncludeAttachFiles { get; set; }
}
