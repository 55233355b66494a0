using LanvoRix;

namespace PellaRen;

/// <summary>
/// 수용가 통합 검색 Response
/// </summary>
public class SuyonggaSearchResult
{
    /// <summary>
    /// 일련번호
    /// </summary>
    public int Sequence { get; set; } = 1;

    /// <summary>
    /// 차관 현황
    /// </summary>
    public BuildStatus BuildStatus { get; set; }

    /// <summary>
    /// AS 게시판 준비물
    /// </summary>
    public MobileAsBoardInfo MobileAsBoardInfo { get; set; }

    /// <summary>
    /// 수용가 준비물
    /// </summary>
    public MobileSuyonggaInfo MobileSuyonggaInfo { get; set; }

    /// <summary>
    /// 계량기 준비물
    /// </summary>
    public MobileMeterUnitInfo MobileMeterUnitInfo { get; set; }

    /// <summary>
    /// RTU 관리용물
    /// </summary>
    public MobileRmUnitInfo MobileRmUnitInfo { get; set; }

    /// <summary>
    /// (전환) RTU 사용자
    /// </summary>
    public MobileUserBasicInfo RmUnitUserInfo { get; set; }
}
