namespace PellaRen;

/// <summary>
/// 로그 파일 데이터
/// </summary>
public class LogFileData
{
    /// <summary>
    /// 로그 파일 명
    /// </summary>
    public string? FileName { get; set; }

    /// <summary>
    /// 로그 파일 바이너리 데이터
    /// </summary>
    public byte[]? FileData { get; set; }
}
