using LanvoRix;

namespace PellaRen;

/// <summary>
/// 계량기 객체
/// </summary>
public class MobileMeterUnitInfo
{
    /// <summary>
    /// 계량기 일련번호
    /// </summary>
    public string MeterSerialNo { get; set; }

    /// <summary>
    /// 계량기 GIS X
    /// </summary>
    public double? GisX { get; set; }

    /// <summary>
    /// 계량기 GIS Y
    /// </summary>
    public double? GisY { get; set; }

    /// <summary>
    /// 계량기 종류
    /// </summary>
    public string MeterKind { get; set; }

    /// <summary>
    /// 계량기 형태
    /// </summary>
    public string MeterType { get; set; }

    /// <summary>
    /// 계량기 구경 (mm)
    /// </summary>
    public int? MeterGuNo { get; set; }

    /// <summary>
    /// 계량기 업종
    /// </summary>
    public string UpJongCode { get; set; }

    /// <summary>
    /// 계량기 조정
    /// </summary>
    public string JoJungCode { get; set; }

    /// <summary>
    /// 계량기 업종 구분 태그
    /// </summary>
    public MeterKindTag MeterKindTag { get; set; }

    /// <summary>
    /// 계량기 생산 업체
    /// </summary>
    public string MeterCompanyName { get; set; }

    /// <summary>
    /// 계량기 최종 교체 일자
    /// </summary>
    public DateTime? LastChangeDateTime { get; set; }

    /// <summary>
    /// 계량기 검교정 만료 일자
    /// </summary>
    public DateTime? MeterExpireDateTime { get; set; }

    /// <summary>
    /// 기타내역사항
    /// 이전 계량기 준비일경우: 수용가번호/수용가명/설치위치/구경
    /// </summary>
    public string Note { get; set; }

    /// <summary>
    /// 수질유치번호
    /// </summary>
    public string SujunNo { get; set; }

    /// <summary>
    /// 납입번호
    /// </summary>
    public string ThingNo { get; set; }
}
