using LanvoRix;

namespace PellaRen;

/// <summary>
/// 모바일 유지보수 정보 객체
/// </summary>
public class MobileAsBoard
{
    /// <summary>
    /// One-based row number in the list, set by whoever builds the list.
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
    /// AS 진행 여부
    /// </summary>
    public bool IsBuildStatusAs { get; set; }

    /// <summary>
    /// The A/S board record for this row. It is null when no A/S request exists; any of the
    /// nullable info objects below may be missing.
    /// </summary>
    public MobileAsBoardInfo? MobileAsBoardInfo { get; set; }

    /// <summary>
    /// 수용가 정보
    /// </summary>
    public MobileSuyonggaInfo? MobileSuyonggaInfo { get; set; }

    /// <summary>
    /// RTU 정보
    /// </summary>
    public MobileRmUnitInfo? MobileRmUnitInfo { get; set; }

    /// <summary>
    /// 계량기 정보
    /// </summary>
    public MobileMeterUnitInfo? MobileMeterUnitInfo { get; set; }

    /// <summary>
    /// (전환) RTU 사용자
    /// </summary>
    public MobileUserBasicInfo? RmUnitUserInfo { get; set; }

    #region [ 수용가 관리 ]
    /// <summary>
    /// 계량기 준비여부
    /// </summary>
    public bool IsMeterJobReady { get; set; }

    /// <summary>
    /// 계량기 준비 시 사업 정보
    /// </summary>
    public MobileProjectInfo? MeterProjectInfo { get; set; }

    /// <summary>
    /// 계량기 준비 시 업체 정보
    /// </summary>
    public MobileCompanyInfo? MeterCompanyInfo { get; set; }

    /// <summary>
    /// 계량기 - 수용가 MAP 정보
    /// </summary>
    public MobileMeterSuyonggaMap? MeterSuyonggaMap { get; set; }
    #endregion


    /// <summary>
    /// 요청 첨부 파일 리스트
    /// </summary>
    public List<AsBoardFile> ReqAsBoardFileList { get; set; } = [];

    /// <summary>
    /// 응답 첨부 파일 리스트
    /// </summary>
    public List<AsBoardFile> ReplyAsBoardFileList { get; set; } = [];
}
