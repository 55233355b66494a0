using LanvoRix;
using EldaVio;

namespace PellaRen;

/// <summary>
/// 상태 > 유지보수 > 업체 단말기 검색조건
/// </summary>
public class FilterMeterUnitInfo : BaseFilterInfo
{
    /// <summary>
    /// 필터적용대상계량기구분섹션리스트
    /// </summary>
    public IEnumerable<string> MeterTypeList { get; set; } = Enumerable.Empty<string>();

    /// <summary>
    /// 필터적용대상계량기종류리스트
    /// </summary>
    public IEnumerable<string> MeterKindList { get; set; } = Enumerable.Empty<string>();

    /// <summary>
    /// 필터적용대상계량기구분코드리스트
    /// </summary>
    public IEnumerable<int> MeterGuNoList { get; set; } = Enumerable.Empty<int>();

    /// <summary>
    /// 필터적용대상정전정보EjoupungCode
    /// </summary>
    public IEnumerable<string> JoJungCodeList { get; set; } = Enumerable.Empty<string>();

    /// <summary>
    /// 필터적용대상품종EjoupungCode
    /// </summary>
    public IEnumerable<string> UpJongCodeList { get; set; } = Enumerable.Empty<string>();

    /// <summary>
    /// 필터적용대상모델리스트
    /// </summary>
    public IEnumerable<int> ModelIdList { get; set; } = Enumerable.Empty<int>();

    /// <summary>
    /// Constructor. The code lists start as empty sequences, so callers can enumerate them without
    /// a null check.
    /// </summary>
    public FilterMeterUnitInfo()
    {
        // Binds the filter to 계량기. All date ranges and coordinate bounds stay at their
        // defaults (DateTime.MinValue and 0) until assigned, so a zero coordinate box is
        // indistinguishable from an unset one.
        QueryFilterGroupType = QueryFilterGroupType.계량기;
    }

    /// <summary>
    /// 제조번호
    /// </summary>
    public string? MeterSn { get; set; }

    /// <summary>
    /// 만기일 기준 일자 시작
    /// </summary>
    public DateTime StartExpirationDt { get; set; }

    /// <summary>
    /// 만기일 기준 일자 종료
    /// </summary>
    public DateTime EndExpirationDt { get; set; }

    /// <summary>
    /// 교체일 기준 일자 시작
    /// </summary>
    public DateTime StartReplaceDt { get; set; }

    /// <summary>
    /// 교체일 기준 일자 종료
    /// </summary>
    public DateTime EndReplaceDt { get; set; }

    /// <summary>
    /// 사용불능 기준 일자 시작
    /// </summary>
    public DateTime StartDefectExpirationDt { get; set; }

    /// <summary>
    /// 사용불능 기준 일자 종료
    /// </summary>
    public DateTime EndDefectExpirationDt { get; set; }

    #region 새로운 항목 검색 조건 추가(2022.01.24)
    /// <summary>
    /// 좌표검색 시작 X
    /// </summary>
    public double StartGisX { get; set; }

    /// <summary>
    /// 좌표검색 종료 X
    /// </summary>
    public double EndGisX { get; set; }

    /// <summary>
    /// 좌표검색 시작 Y
    /// </summary>
    public double StartGisY { get; set; }

    /// <summary>
    /// 좌표검색 종료 Y
    /// </summary>
    public double EndGisY { get; set; }

    /// <summary>
    /// 낮은배터리
    /// </summary>
    public bool IsMeterLowBatteryAlarm { get; set; }
    #endregion
}
