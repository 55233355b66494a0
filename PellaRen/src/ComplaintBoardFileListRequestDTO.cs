/*
 * File list request filtered by ComplaintReqReplyKey and FileKey strings.
 */
using EldaVio;

namespace PellaRen;

public class ComplaintBoardFileListRequestDTO : GetRequestBaseDTO
{
    public string? ComplaintReqReplyKey { get; set; }
    public string? FileKey { get; set; }
}
