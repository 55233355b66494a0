/*
 * Query for work board files, selected by a reply key and a file key.
 */
using EldaVio;

namespace PellaRen;

public class WorkBoardFileListRequestDTO : GetRequestBaseDTO
{
    public string WorkReqReplyKey { get; set; }
    public string FileKey { get; set; }
}
