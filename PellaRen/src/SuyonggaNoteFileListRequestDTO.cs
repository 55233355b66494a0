/*
 * Query for note files, selected by a note key and a file key.
 */
using EldaVio;

namespace PellaRen;

public class SuyonggaNoteFileListRequestDTO : GetRequestBaseDTO
{
    public string SuyonggaNoteKey { get; set; }
    public string FileKey { get; set; }
}
