using LanvoRix;
using System.ComponentModel.DataAnnotations;

namespace PellaRen;

/// <summary>
/// Flat export row with every field but the two meter values kept as strings. Dates such as
/// MeterTransDate and MeterExpireDate are not parsed or validated here, and null means the field
/// was not supplied.
/// </summary>
public class MeterJobExportResultInfo
{
    /// <summary>
    /// 지자체 명
    /// </summary>
    public string? DivisionName { get; set; }

    /// <summary>
    /// 시군구코드
    /// </summary>
    public string? SiGnGuCode { get; set; }

    /// <summary>
    /// 수용번호
    /// </summary>
    public string? SuyPK1 { get; set; }

    /// <summary>
    /// 수개전순번
    /// </summary>
    public string? SujunNo { get; set; }

    /// <summary>
    /// 수개번호
    /// </summary>
    public string? ThingNo { get; set; }

    /// <summary>
    /// 동
    /// </summary>
    public string? SuyPK2 { get; set; }

    /// <summary>
    /// 호
    /// </summary>
    public string? SuyPK3 { get; set; }

    /// <summary>
    /// 계량기번호
    /// </summary>
    public string? MeterSerialNo { get; set; }

    /// <summary>
    /// 계량기구분
    /// </summary>
    public string? MetGuCD { get; set; }

    /// <summary>
    /// 계량기 모델
    /// </summary>
    public string? MeterModel { get; set; }

    /// <summary>
    /// 계량기구분섹션
    /// </summary>
    public string? MeterType { get; set; }

    /// <summary>
    /// 계량기종류
    /// </summary>
    public string? MeterKind { get; set; }

    /// <summary>
    /// 검침값
    /// </summary>
    public double OldMeterValue { get; set; }

    /// <summary>
    /// 초기검침값
    /// </summary>
    public double NewMeterValue { get; set; }

    /// <summary>
    /// 장치교체일자
    /// </summary>
    public string? MeterTransDate { get; set; }

    /// <summary>
    /// 수용가 통보일자
    /// </summary>
    public string? MeterModNotiDate { get; set; }

    /// <summary>
    /// 봉인종류코드
    /// </summary>
    public string? SealngSeCode { get; set; }

    /// <summary>
    /// 봉인번호
    /// </summary>
    public string? SealngNo { get; set; }

    /// <summary>
    /// 원격검침 반영일자
    /// </summary>
    public string? MeterSyncDate { get; set; }

    /// <summary>
    /// 유효만기일자
    /// </summary>
    public string? MeterExpireDate { get; set; }

    /// <summary>
    /// 교체자 사번
    /// </summary>
    public string? UpdUserID { get; set; }

    /// <summary>
    /// 교체자 성명
    /// </summary>
    public string? UpdUserName { get; set; }
}
