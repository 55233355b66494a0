/*
 * File list request filtered by AsReqReplyKey and FileKey, both nullable strings.
 */
using EldaVio;

namespace PellaRen;

public class AsBoardFileListRequestDTO : GetRequestBaseDTO
{
    public string? AsReqReplyKey { get; set; }
    public string? FileKey { get; set; }
}
