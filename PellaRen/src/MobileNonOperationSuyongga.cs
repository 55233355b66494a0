using LanvoRix;

namespace PellaRen;

/// <summary>
/// 미가동 수용가 객체
/// </summary>
public class MobileNonOperationSuyongga
{
    /// <summary>
    /// Row number for the list of customers whose units are not operating. NonOperationStatusType
    /// gives the reason each customer is listed.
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
    /// The A/S record if one exists. It is declared non-nullable but is not initialized here.
    /// </summary>
    public MobileAsBoardInfo MobileAsBoardInfo { get; set; }

    /// <summary>
    /// 미가동 상태 타입
    /// </summary>
    public NonOperationStatusType NonOperationStatusType { get; set; }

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
    public MobileRmUnitInfo MobileRmUnitInfo { get; set; }

    /// <summary>
    /// (전환) RTU 사용자
    /// </summary>
    public MobileUserBasicInfo RmUnitUserInfo { get; set; }
}
