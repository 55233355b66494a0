using LanvoRix;

namespace PellaRen;

/// <summary>
/// 수용가 통합 검색 Response
/// </summary>
public class MobileCommunicationError
{
    /// <summary>
    /// One-based row number for the communication fault list. CommunicationStatusType comes
    /// precomputed; it is not derived from LastReceiveDate here.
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
    /// AS 게시판 준비물
    /// </summary>
    public MobileAsBoardInfo MobileAsBoardInfo { get; set; }

    /// <summary>
    /// 마지막 수신 일시
    /// </summary>
    public string LastReceiveDate { get; set; }

    /// <summary>
    /// 마지막 검침일자
    /// </summary>
    public string LastMeterDate { get; set; }

    /// <summary>
    /// 마지막 검침지침값
    /// </summary>
    public double? LastMeterValue { get; set; }

    /// <summary>
    /// WithUs2에서 계산한 RTU 상태 값
    /// </summary>
    public CommunicationStatusType CommunicationStatusType { get; set; }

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
