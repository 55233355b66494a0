using LanvoRix;

namespace PellaRen;

/// <summary>
/// 미터 시뮬레이션 객체 정보
/// 
/// Response/List/GetSimulationList
/// </summary>
public class MeterStatusInfo
{

    /// <summary>
    /// 번호
    /// </summary>
    public int SeqNum { get; set; }

    /// <summary>
    /// 계량기 업종 구분 태그
    /// </summary>
    public MeterKindTag MeterKindTag { get; set; }

    /// <summary>
    /// 작업 구분(미설치, 원격검침기, 통신)
    /// </summary>
    public WorkHistory WorkHistory { get; set; }

    /// <summary>
    /// 원격검침기 설치여부 확인
    /// </summary>
    public bool IsRemoteInstalled { get; set; }

    /// <summary>
    /// AS 업체 접수 여부
    /// </summary>
    public bool IsAsOngoing { get; set; }

    /// <summary>
    /// AS 업체 접수 건
    /// </summary>
    public bool IsBuildStatusAs { get; set; }
    /// <summary>
    /// 사업 정보
    /// </summary>
    public MobileProjectInfo? ProjectInfo { get; set; }
    /// <summary>
    /// 업체 정보
    /// </summary>
    public MobileCompanyInfo? CompanyInfo { get; set; }

    /// <summary>
    /// 현재 업체에 할당된 건인지 확인
    /// </summary>
    public bool IsAllocatedTask { get; set; }

    /// <summary>
    /// 누수추정량 등록 회수(3회까지 관리 가능하도록)
    /// </summary>
    public int LeakEstimationCount { get; set; }




    #region [ 데이터 SET ]
    /// <summary>
    /// 계량기 - 수용가 MAP 정보
    /// </summary>
    public MobileMeterSuyonggaMap? MeterSuyonggaMap { get; set; }

    /// <summary>
    /// 수용가 정보
    /// </summary>
    public MobileSuyonggaInfo? SuyonggaInfo { get; set; }

    /// <summary>
    /// 계량기 정보
    /// </summary>
    public MobileMeterUnitInfo? MeterUnitInfo { get; set; }

    /// <summary>
    /// RTU 정보
    /// </summary>
    public MobileRmUnitInfo? RmUnitInfo { get; set; }
    #endregion
}
