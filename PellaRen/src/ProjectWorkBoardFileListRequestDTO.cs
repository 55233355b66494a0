using EldaVio;

namespace PellaRen;
/// <summary>
/// Lists the files of one work board; FileKey narrows the request to a single file's data.
/// </summary>
public class ProjectWorkBoardFileListRequestDTO : GetRequestBaseDTO
{

    public string WorkBoardKey { get; set; }

    /// <summary>
    /// 해당 파일 데이터를 받기 위한 키 값
    /// </summary>
    public string FileKey { get; set; }
}
