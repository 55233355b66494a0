using LanvoRix;
using EldaVio;

namespace PellaRen;

/// <summary>
/// 검침현황 > 설치현황
/// </summary>
public class FilterMeterInstallInfo : BaseFilterInfo
{
    /// <summary>
    /// 필터적용대상유지보수업체리스트
    /// </summary>
    public IEnumerable<int> MeterManIdList { get; set; } = Enumerable.Empty<int>();

    /// <summary>
    /// Constructor. The id lists and text conditions keep their defaults: empty sequences and null
    /// strings.
    /// </summary>
    public FilterMeterInstallInfo()
    {
        // Every new instance is bound to the 설치상태 group. The DateTime ranges start at
        // DateTime.MinValue until they are set.
        QueryFilterGroupType = QueryFilterGroupType.설치상태;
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
    /// 교체일 검색 시작 일자
    /// </summary>
    public DateTime StartReplaceDt { get; set; }

    /// <summary>
    /// 교체일 검색 종료 일자
    /// </summary>
    public DateTime EndReplaceDt { get; set; }

    /// <summary>
    /// 유효만기일 검색 시작 일자
    /// </summary>
    public DateTime StartExpirationDt { get; set; }

    /// <summary>
    /// 유효만기일 검색 종료 일자
    /// </summary>
    public DateTime EndExpirationDt { get; set; }
}
