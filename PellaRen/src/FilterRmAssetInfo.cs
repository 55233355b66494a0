using LanvoRix;
using EldaVio;

namespace PellaRen;

/// <summary>
/// 상태 > 유지보수 > 교체대상 장치 필터 정보
/// </summary>
public class FilterRmAssetInfo : BaseFilterInfo
{
    /// <summary>
    /// 필터적용대상프로젝트리스트
    /// </summary>
    public IEnumerable<int> ProjectIdList { get; set; } = Enumerable.Empty<int>();

    /// <summary>
    /// 통신사정보SEQ
    /// </summary>
    public List<int> CommChargeId { get; set; } = new List<int>();

    /// <summary>
    /// 생성자
    /// </summary>
    public FilterRmAssetInfo()
    {
        // Binds the filter to 원격단말기자산현황. The from/to dates stay at DateTime.MinValue, and
        // RmAssetDateType and RmAssetItemType stay at their first enum value, until a caller
        // assigns them.
        QueryFilterGroupType = QueryFilterGroupType.원격단말기자산현황;
    }

    /// <summary>
    /// 장치교체대상일자구분 (1:설치지연, 2:수명만료예정, 3:사용불능)
    /// </summary>
    public RmAssetDateType RmAssetDateType { get; set; }

    /// <summary>
    /// 장치교체일기준 (from)
    /// </summary>
    public DateTime RmAssetFromDateTime { get; set; }

    /// <summary>
    /// 장치교체일기준 (to)
    /// </summary>
    public DateTime RmAssetToDateTime { get; set; }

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
    /// 장치분류 검색 필터 구분 (0: 장치분류 선택 안함 , 1: 수집장치 , 2: 연결우측장치 ,3: 연결좌측장치 4: 연결하단장치)
    /// </summary>
    public RmAssetItemType RmAssetItemType { get; set; }

    /// <summary>
    /// 장치분류 검색 코드값
    /// </summary>
    public string? RmAssetItemTypeValue { get; set; }

    /// <summary>
    /// 공급방식
    /// </summary>
    public DeliveryMethod? DeliveryMethod { get; set; }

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
}
