using LanvoRix;

namespace PellaRen;

/// <summary>
/// 작업 요청
/// </summary>
public class MobileInstallChange
{
    /// <summary>
    /// 일련번호
    /// </summary>
    public int Sequence { get; set; }

    /// <summary>
    /// 교체 접수 PK
    /// </summary>
    public string RmMaintenanceKey { get; set; }

    /// <summary>
    /// 작업 정보
    /// </summary>
    public TaskType TaskType { get; set; }

    /// <summary>
    /// 작업 현황
    /// </summary>
    public ReqTaskStatus TaskStatus { get; set; }

    /// <summary>
    /// 요청자 정보
    /// </summary>
    public UserBasicData ReqUserInfo { get; set; }

    /// <summary>
    /// 요청 일시
    /// </summary>
    public DateTime ReqDt { get; set; }

    /// <summary>
    /// 요청 사유
    /// </summary>
    public string? ReqNote { get; set; }

    /// <summary>
    /// 승인자 정보
    /// </summary>
    public UserBasicData? ApprovalUserInfo { get; set; }

    /// <summary>
    /// 승인 일시
    /// </summary>
    public DateTime ApprovalDt { get; set; }


    /// <summary>
    /// RTU 이관 여부 SMART
    /// </summary>
    public bool IsTransRm { get; set; }

    /// <summary>
    /// 당월정산 이관여부 SMART
    /// </summary>
    public bool IsTransGumchim { get; set; }

    /// <summary>
    /// 특이 이미지 이관여부
    /// </summary>
    public bool IsTransImg { get; set; }

    /// <summary>
    /// RTU 최초설치로 복원시에만 사용
    /// </summary>
    public bool IsRestoreRm { get; set; }

    /// <summary>
    /// RTU 회수 여부
    /// </summary>
    public IsRmUnitRecall IsRmUnitRecall { get; set; }

    /// <summary>
    /// 회수 보관 장소
    /// </summary>
    public string? RecallLocation { get; set; }

    /// <summary>
    /// 회수 보관 장소 상세
    /// </summary>
    public string? RecallLocationNote { get; set; }


    /// <summary>
    /// 기존 실장된 수용가 정보
    /// </summary>
    public BuildStatus OriBuildStatus { get; set; }

    /// <summary>
    /// 기존 실장된 수용가 정보
    /// </summary>
    public MobileSuyonggaInfo OriMobileSuyonggaInfo { get; set; }

    /// <summary>
    /// 기존 실장된 계량기 정보
    /// </summary>
    public MobileMeterUnitInfo OriMobileMeterUnitInfo { get; set; }

    /// <summary>
    /// 기존 실장된 RTU 정보
    /// </summary>
    public MobileRmUnitInfo OriMobileRmUnitInfo { get; set; }

    /// <summary>
    /// 변경 대상되는 수용가 정보
    /// </summary>
    public BuildStatus TgtBuildStatus { get; set; }

    /// <summary> 
    /// 변경 대상되는 수용가 정보
    /// </summary>
    public MobileSuyonggaInfo TgtMobileSuyonggaInfo { get; set; }

    /// <summary>
    /// 변경 대상되는 계량기 정보
    /// </summary>
    public MobileMeterUnitInfo TgtMobileMeterUnitInfo { get; set; }

    /// <summary>
    /// 변경 대상되는 RTU 정보
    /// </summary>
    public MobileRmUnitInfo TgtMobileRmUnitInfo { get; set; }
}
