using System;

namespace PellaRen;

/// <summary>
/// 로그 파일 정보
/// </summary>
public class LogFileInfo
{
    /// <summary>
    /// 로그 파일 명
    /// </summary>
    public string? FileName { get; set; }

    /// <summary>
    /// 로그 파일 크기(byte)
    /// </summary>
    public long FileSize { get; set; }

    /// <summary>
    /// 파일 생성일 UTC
    /// </summary>
    public DateTime CreateDateTime { get; set; }

    /// <summary>
    /// 파일 수정일 UTC
    /// </summary>
    public DateTime UpdateDateTime { get; set; }
}
