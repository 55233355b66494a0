using LanvoRix;
using EldaVio;

namespace PellaRen;

/// <summary>
/// Carries the parsed upload rows in the base set-request together with the raw file they came
/// from.
/// </summary>
public class RepaceListUploadListSetRequestDTO : SetRequestBaseDTO<RmUnitChangeUploadRow>
{
    // =======================
    // FILE 정보
    // =======================
    /// <summary>
    /// 파일 바이너리
    /// </summary>
    public byte[]? FileData { get; set; }

    /// <summary>
    /// 파일명
    /// </summary>
    public string? FileName { get; set; }

    /// <summary>
    /// 파일 타입
    /// </summary>
    public AttatchedFileType FileType { get; set; }
}
