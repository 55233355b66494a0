using LanvoRix;
using System.Collections;

namespace PellaRen;

/// <summary>
/// 상태 > 유지보수 > 업체 설치정보
/// </summary>
public class FilterRmInstallInfo : BaseFilterInfo
{
    /// <summary>
    /// 필터즐겨찾기그룹리스트
    /// </summary>
    public IEnumerable<int> FavoritesGroupIdList { get; set; } = Enumerable.Empty<int>();

    /// <summary>
    /// 필터적용대상유지보수업체리스트
    /// </summary>
    public IEnumerable<int> MeterManIdList { get; set; } = Enumerable.Empty<int>();

    /// <summary>
    /// 필터적용대상장치관리번호리스트
    /// </summary>
    public IEnumerable<string> MngNoteIndexList { get; set; } = Enumerable.Empty<string>();

    /// <summary>
    /// Constructor. FavoritesGroupIdList, MeterManIdList and MngNoteIndexList start as empty
    /// sequences, not null.
    /// </summary>
    public FilterRmInstallInfo()
    {
        // Binds the filter to 설치상세정보. StartInstallDt and EndInstallDt are not filled in here,
        // whatever their doc says about defaults, so they stay at DateTime.MinValue until set.
        QueryFilterGroupType = QueryFilterGroupType.설치상세정보;
    }

    /// <summary>
    /// 수용번호 1 검색조건
    /// </summary>
    public string? SuyPk1 { get; set; }

    /// <summary>
    /// 수용번호 2 검색조건
    /// </summary>
    public string? SuyPk2 { get; set; }

    /// <summary>
    /// 수용번호 3 검색조건
    /// </summary>
    public string? SuyPk3 { get; set; }

    /// <summary>
    /// 수용번호 4 검색조건
    /// </summary>
    public string? SuyPk4 { get; set; }

    /// <summary>
    /// 수용번호 5 검색조건
    /// </summary>
    public string? SuyPk5 { get; set; }

    /// <summary>
    /// 수용번호 전체 검색조건
    /// </summary>
    public string? SuyPkFull { get; set; }

    /// <summary>
    /// 수용가명 검색조건
    /// </summary>
    public string? SuyName { get; set; }

    /// <summary>
    /// 수용가주소 검색조건
    /// </summary>
    public string? SuyAddr { get; set; }

    /// <summary>
    /// 작업명 검색조건
    /// </summary>
    public string? Note { get; set; }

    /// <summary>
    /// 원격장치 고유키 검색 구분
    /// </summary>
    public RemoteUnitUniqueIdType RemoteUnitUniqueIdType { get; set; }

    /// <summary>
    /// 원격전송기ID명 검색조건
    /// </summary>
    public string? RmText { get; set; }

    /// <summary>
    /// 검색조건 : 설치일자 (부터), 기본값 오늘-31일 (그래프 검색조건)
    /// </summary>
    public DateTime StartInstallDt { get; set; }

    /// <summary>
    /// 검색조건 : 설치일자 (까지), 기본값 오늘 (그래프 검색조건)
    /// </summary>
    public DateTime EndInstallDt { get; set; }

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
    /// 장치 관리번호
    /// </summary>
    public string? MngNote { get; set; }
}
