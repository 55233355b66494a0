/*
 * Plain detail query for one work board entry by key, with a flag for including attached files.
 */
namespace PellaRen;

public class WorkBoardDetailRequestDTO
{
    public string WorkBoardKey { get; set; }
    public bool IsIncludeAttachFiles { get; set; }
}
