using EldaVio;

namespace PellaRen;

/// <summary>
/// 일괄 등록 대상설정 구분에 맞게 조회한 파일정보
/// </summary>
public class FileManageInfo
{
    /// <summary>
    /// 파일 KEY (FileServerKey) / 원격 설치현황상세 업로드 한 파일에 대해 에러 또는 성공 파일 경로
    /// </summary>
    public string? FileKey { get; set; }

    /// <summary>
    /// 구분 (구분 (SetType.UploadSuccess / UploadError) / (구분 (SetType.AddFileUpload / EditFileUpload / SuyonggaFileUpload)
    /// </summary>
    public SetType SetType { get; set; }
}
