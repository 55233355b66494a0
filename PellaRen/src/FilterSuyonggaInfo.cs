using LanvoRix;
using EldaVio;

namespace PellaRen;

/// <summary>
/// 수용가 필터 조건
/// </summary>
public class FilterSuyonggaInfo : BaseFilterInfo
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
    /// 필터적용대상설치상태리스트
    /// </summary>
    public IEnumerable<BuildStatus> InstallStatusList { get; set; } = Enumerable.Empty<BuildStatus>();

    /// <summary>
    /// Constructor. The list conditions start empty, and both bool switches start false.
    /// </summary>
    public FilterSuyonggaInfo()
    {
        // Shares 수용가 with FilterSuyonggaSearch, so the group value alone does not identify
        // the type.
        QueryFilterGroupType = QueryFilterGroupType.수용가;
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
    /// 검색 조건 (수용가 폐전조회)
    /// </summary>
    public bool IsExceptSuyClosure { get; set; }

    /// <summary>
    /// 검색 조건 (AMR 만 조회)
    /// </summary>
    public bool IsAmrOnly { get; set; }
}
