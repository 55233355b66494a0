using LanvoRix;

namespace PellaRen;

/// <summary>
/// 설치된 수용가 상세 정보
/// </summary>
/// <remarks>
/// 통신사선택 > 장치미확인 > 대상수용가 장치 설치정보에 대한 수용가 정보 (RemoteUnitInstall_Suyongga_Result.aspx XML 미리보기 화면)
/// </remarks>
public class InstalledSuyonggaInfo
{
    /// <summary>
    /// 수용가 정보
    /// </summary>
    public SuyonggaInfo? SuyonggaInfo { get; set; }

    /// <summary>
    /// 장치 설치일시 (MM 월 dd 일 HH:mm 형식)
    /// </summary>
    public DateTime? RmUnitInstallDateTime { get; set; }

    /// <summary>
    /// 장치 교체 작업자 정보
    /// </summary>
    public UserBasicData? RmUnitWorkerInfo { get; set; }
}
