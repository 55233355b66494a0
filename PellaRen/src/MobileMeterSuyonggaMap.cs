using LanvoRix;

namespace PellaRen;

/// <summary>
/// Links one meter to one customer for a single job; the key is a composite string rather than a
/// sequence number. Work type, reason codes and dates describe the work order that produced this
/// link, and IsMeterDataOut marks whether the field meter data has been extracted.
/// </summary>
public class MobileMeterSuyonggaMap
{
    /// <summary>
    /// 계량기-수용가 MAP ID (SEQ의 형태로는 안 나오고 계량기-수용가 key 값 형태로 제공 예정) 지금 현재 미터 Setting시 사용하고 있음
    /// </summary>
    public string? MeterSuyonggaMapKey { get; set; }

    /// <summary>
    /// 설치받은 계량기 형태
    /// </summary>
    public string? BeforeMeterType { get; set; }

    /// <summary>
    /// 설치상태 이력
    /// </summary>
    public MeterStatus MeterStatus { get; set; }

    /// <summary>
    /// 작업 구분 (교체, 철거, 해지, 재설치, 기타)
    /// </summary>
    public MngType MngType { get; set; }

    /// <summary>
    /// 작업 구분 코드 (01: MAIN, 02: 기타)
    /// </summary>
    public string? WorkDivisionCode { get; set; }

    /// <summary>
    /// 세부작업 구분코드
    /// </summary>
    public string? WorkReasonCode { get; set; }

    /// <summary>
    /// 작업사유 (체납, 개폐전, 이사 등, 구분코드 값 입력)
    /// </summary>
    public string? ReqReason { get; set; }

    /// <summary>
    /// 요청 계량기 유형
    /// </summary>
    public string? ReqMeterType { get; set; }

    /// <summary>
    /// 작업지시서 등록일자
    /// </summary>
    public DateTime? RegistDt { get; set; }

    /// <summary>
    /// 작업 완료일자
    /// </summary>
    public DateTime? JobCompleteDt { get; set; }

    /// <summary>
    /// 현장계량기정보 Extract 여부(전환)
    /// </summary>
    public bool IsMeterDataOut { get; set; }
}
