using LanvoRix;
namespace PellaRen;

/// <summary>
/// 작업이력 조회
/// </summary>
public class MobileRmUnitWorkHistory
{
    /// <summary>
    /// Row number for one work history entry. The RTU and maintenance objects may be null because
    /// not every entry involves them.
    /// </summary>
    public int Sequence { get; set; }
    /// <summary>
    /// 차관 현황
    /// </summary>
    public BuildStatus BuildStatus { get; set; }

    /// <summary>
    /// 작업 구분(미설치, 원격검침기, 통신)
    /// </summary>
    public WorkHistory WorkHistory { get; set; }

    /// <summary>
    /// The A/S record for this entry; it is not initialized here.
    /// </summary>
    public MobileAsBoardInfo MobileAsBoardInfo { get; set; }

    /// <summary>
    /// 수용가 정보
    /// </summary>
    public MobileSuyonggaInfo MobileSuyonggaInfo { get; set; }

    /// <summary>
    /// 계량기 정보
    /// </summary>
    public MobileMeterUnitInfo MobileMeterUnitInfo { get; set; }

    /// <summary>
    /// RTU 정보
    /// </summary>
    public MobileRmUnitInfo? MobileRmUnitInfo { get; set; }

    /// <summary>
    /// 유지보수 내역 정보
    /// </summary>
    public MobileMaintenanceInfo? MobileMaintenanceInfo { get; set; }

    /// <summary>
    /// (전환) RTU 사용자
    /// </summary>
    public MobileUserBasicInfo RmUnitUserInfo { get; set; }

}
