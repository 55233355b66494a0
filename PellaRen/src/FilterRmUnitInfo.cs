using LanvoRix;
using EldaVio;

namespace PellaRen;

/// <summary>
/// 상태 > 통신 > 장치확인 > 필터 조건
/// </summary>
public class FilterRmUnitInfo : BaseFilterInfo
{
    /// <summary>
    /// 필터적용대상프로젝트리스트
    /// </summary>
    public IEnumerable<int> ProjectIdList { get; set; } = Enumerable.Empty<int>();

    /// <summary>
    /// 필터적용대상프로젝트업체맵핑리스트
    /// </summary>
    public IEnumerable<int> ProjectCompanyMapIdList { get; set; } = Enumerable.Empty<int>();

    /// <summary>
    /// 필터적용대상표시형식리스트
    /// </summary>
    public IEnumerable<DisplayType> DisplayTypeList { get; set; } = Enumerable.Empty<DisplayType>();

    /// <summary>
    /// 필터적용대상통신사전송방식리스트
    /// </summary>
    public IEnumerable<IspCommType> IspCommTypeList { get; set; } = Enumerable.Empty<IspCommType>();

    /// <summary>
    /// 필터적용대상전송규약리스트
    /// </summary>
    public IEnumerable<ProtocolType> ProtocolTypeList { get; set; } = Enumerable.Empty<ProtocolType>();

    /// <summary>
    /// 필터적용대상건물상태리스트
    /// </summary>
    public IEnumerable<BuildStatus> BuildStatusList { get; set; } = Enumerable.Empty<BuildStatus>();

    /// <summary>
    /// 필터적용대상대표사용자리스트
    /// </summary>
    public IEnumerable<int> RmUserSeqIdList { get; set; } = Enumerable.Empty<int>();

    /// <summary>
    /// 필터적용대상장치관리번호리스트
    /// </summary>
    public IEnumerable<string> MngNoteIndexList { get; set; } = Enumerable.Empty<string>();

    /// <summary>
    /// Constructor. All eight list conditions start empty, and the bool switches start false.
    /// </summary>
    public FilterRmUnitInfo()
    {
        // Shares the 원격단말기 group with FilterRmUnitSearch, so code that keys on the group alone
        // cannot tell the two types apart. The week, month and year periods start at 0.
        QueryFilterGroupType = QueryFilterGroupType.원격단말기;
    }

    /// <summary>
    /// 원격장치 고유키 검색 구분
    /// </summary>
    public RemoteUnitUniqueIdType RemoteUnitUniqueIdType { get; set; }

    /// <summary>
    /// 원격전송기ID 검색조건
    /// </summary>
    public string? RmText { get; set; }

    /// <summary>
    /// 장치통신상태 검색 구분
    /// </summary>
    public RmPeriodFilterType RmPeriodFilterType { get; set; }

    /// <summary>
    /// 오늘일자 기준 검색 시작 일자
    /// </summary>
    public DateTime StartPeriodDt { get; set; }

    /// <summary>
    /// 오늘일자 기준 검색 종료 일자
    /// </summary>
    public DateTime EndPeriodDt { get; set; }

    /// <summary>
    /// 수명만료 필터 타입
    /// </summary>
    public RmDefectExpirationFilterType DefectExpirationFilterType { get; set; }

    /// <summary>
    /// 수명만료 시작 일자
    /// </summary>
    public DateTime StartDefectExpirationDt { get; set; }

    /// <summary>
    /// 수명만료 종료 일자
    /// </summary>
    public DateTime EndDefectExpirationDt { get; set; }

    /// <summary>
    /// 단말기 관리번호 검색 조건
    /// </summary>
    public string? MngNote { get; set; }

    /// <summary>
    /// 검색 조건 : 수도검침기 미검침 장치 검색 여부
    /// </summary>
    public bool IsMeterFail { get; set; }

    /// <summary>
    /// 수도검침기 미검침에 대한 검색 기간
    /// </summary>
    public int MeterFailWeek { get; set; }

    /// <summary>
    /// 검색 조건 : 장치 미수신 장치 검색 여부
    /// </summary>
    public bool IsRcvFail { get; set; }

    /// <summary>
    /// 미수신 장치에 대한 검색 기간
    /// </summary>
    public int RcvFailMonth { get; set; }

    /// <summary>
    /// 검색 조건 : 장치 수명 만료 임박장치 검색 여부
    /// </summary>
    public bool IsRmExpire { get; set; }

    /// <summary>
    /// 장치 수명 만료 임박장치에 대한 검색 기간
    /// </summary>
    public int RmExpireYear { get; set; }

    #region 새로운 항목 검색 조건 추가(2022.01.25)

    /// <summary>
    /// 전송기에 대한 낮은 배터리 검색조건
    /// </summary>
    public bool IsRmLowBatteryAlarm { get; set; }
    #endregion
}
