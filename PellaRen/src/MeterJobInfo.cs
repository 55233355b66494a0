using LanvoRix;
using System.Runtime.CompilerServices;

namespace PellaRen;

/// <summary>
/// 계량기 작업 정보
/// </summary>
/// <remarks>
/// 계량기 교체 작업의 목록 리스트에서 사용
/// </remarks>
public class MeterJobInfo : BaseModel
{
    /// <summary>
    /// 고객 계량기 맵핑 정보
    /// </summary>
    public HisMeterSuyonggaMap? HisMeterSuyonggaMap { get; set; }

    /// <summary>
    /// 유지보수 정보
    /// </summary>
    public HisSuyonggaMaintenance? HisSuyonggaMaintenance { get; set; }

    /// <summary>
    /// 계량기 교체 이력 정보
    /// </summary>
    public MeterUnitInstallResult? MeterUnitInstallResult { get; set; }

    /// <summary>
    /// 수용가 정보
    /// </summary>
    public SuyonggaInfo? SuyonggaInfo { get; set; }

    /// <summary>
    /// 계량기 정보
    /// </summary>
    public MeterUnitInfo? MeterUnitInfo { get; set; }

    /// <summary>
    /// 원격 전송기 정보
    /// </summary>
    public RmUnitInfo? RmUnitInfo { get; set; }
}
