using LanvoRix;

namespace PellaRen;

/// <summary>
/// 교체신고 업로드 확장
/// </summary>
public class RmUnitChangeUploadInfoExtension : RmUnitChangeUploadInfo
{
    /// <summary>
    /// 업로드 파일 정보
    /// </summary>
    public RmUnitChangeUploadFile? RmUnitChangeUploadFile { get; set; }

    /// <summary>
    /// 원격검침 교체 업로드 행 정보 리스트
    /// </summary>
    public IEnumerable<RmUnitChangeUploadRowInfo>? RmUnitChangeUploadRowInfoList { get; set; }
}
