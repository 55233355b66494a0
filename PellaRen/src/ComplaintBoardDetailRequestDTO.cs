/*
 * Detail lookup by ComplaintBoardKey, with IsIncludeAttachFiles starting false.
 */
namespace PellaRen;

public class ComplaintBoardDetailRequestDTO
{
    public string? ComplaintBoardKey { get; set; }
    public bool IsIncludeAttachFiles { get; set; } = false;
}
