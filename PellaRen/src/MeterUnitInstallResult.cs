using System.Collections.Generic;
using LanvoRix;

namespace PellaRen;

/// <summary>
/// The result of a meter install or replacement job, linked to the maintenance key, the customer
/// and both the old and new meter units.
/// </summary>
[Table("WTIMETER_UNIT_INSTALL_RESULT_TB")]
public class MeterUnitInstallResult : BaseDml
{
    [Column("METER_UNIT_INSTALL_RESULT_ID")]
    public int MeterUnitInstallResultId { get; set; } // 미터기설치결과식별자

    [Column("METER_UNIT_INSTALL_RESULT_KEY")]
    public string MeterUnitInstallResultKey { get; set; } // 미터기설치결과식별키

    [Column("MAINTENANCE_KEY")] public string MaintenanceKey { get; set; }

    [Column("SUY_PK_MAIN")] public string SuyPkMain { get; set; }

    [Column("METER_UNIT_KEY")] public string? MeterUnitKey { get; set; } // 미터기식별키

    [Column("BEFORE_METER_UNIT_KEY")] public string BeforeMeterUnitKey { get; set; } // 이전미터기식별키

    [Column("WORK_METER_TYPE")] public string WorkMeterType { get; set; } //작업 미터기 타입

    [Column("WORK_ORDER")] public string WorkOrder { get; set; } // 작업 순번

    /// <summary>
    /// The three skip flags default to false, so a new result runs every environment/meter step
    /// unless one is set.
    /// </summary>
    [Column("ENV_METER_TYPE_SKIP_YN")]
    public bool IsEnvMeterTypeSkip { get; set; } = false; // 환경/계측기 미터종류 건너뜀 여부 (1인 경우, 단계 건너뜀)

    [Column("ENV_COMM_TEST_SKIP_YN")]
    public bool IsEnvCommTestSkip { get; set; } = false; // 환경/계측기 통신테스트 건너뜀 여부 (누적펄스 조회 선택 된 경우 1)

    [Column("ENV_COMM_TEST_SN_SKIP_YN")]
    public bool IsEnvCommTestSnSkip { get; set; } = false; // 통신테스트 단계의 시리얼 번호 건너뜀 여부 (미터기 모델이 누적펄스인 경우 1)

    [Column("COMM_TEST_YN")] public bool IsCommTest { get; set; } // 통신가능여부

    [Column("RCV_TOTAL_DATA")] public string RcvTotalData { get; set; } // 수신완료데이터

    [Column("METER_DT")] public string MeterDt { get; set; }

    [Column("RCV_DT")] public string RcvDt { get; set; } // 수신일

    [Column("TEST_DT")] public string TestDt { get; set; } // 테스트일

    [Column("TEST_RESULT_METET_VALUE")] public double? TestResultMeterValue { get; set; } // 테스트 결과 미터값

    [Column("TEST_RESULT_METER_SN")] public string TestResultMeterSn { get; set; } // 테스트 결과 미터일련번호

    [Column("ORI_GIS_X")] public double? OriGisX { get; set; } // 원본 GIS X좌표

    [Column("ORI_GIS_Y")] public double? OriGisY { get; set; } // 원본 GIS Y좌표

    [Column("LAST_GIS_X")] public double? LastGisX { get; set; } // 최종 GIS X좌표

    [Column("LAST_GIS_Y")] public double? LastGisY { get; set; } // 최종 GIS Y좌표

    [Column("ORI_SUY_ADDR1")] public string OriSuyAddr1 { get; set; } // 원본 수용가 설치주소1

    [Column("ORI_SUY_ADDR2")] public string OriSuyAddr2 { get; set; } // 원본 수용가 설치주소2

    [Column("LAST_SUY_ADDR1")] public string LastSuyAddr1 { get; set; } // 수용가 최종설치주소1

    [Column("LAST_SUY_ADDR2")] public string LastSuyAddr2 { get; set; } // 수용가 최종설치주소2

    /// <summary>
    /// A mismatch is recorded together with the old and new values it compares, so a mismatch can
    /// be reviewed later.
    /// </summary>
    [Column("METER_TYPE_MISMATCH")]
    public MisMatchType MeterTypeMismatch { get; set; } // 미터 유형 불일치 여부(일치 또는 불일치)

    [Column("OLD_METER_TYPE")] public string OldMeterType { get; set; } // 철거 미터 유형

    [Column("NEW_METER_TYPE")] public string NewMeterType { get; set; } // 설치 미터 유형

    /// <summary>
    /// Compares OldMeterSn with NewMeterSn in the same way the type mismatch compares the meter
    /// types.
    /// </summary>
    [Column("METER_SN_MISMATCH")]
    public MisMatchType MeterSerialNoMismatch { get; set; } // 일련번호 불일치 여부 (일치,불일치)

    [Column("OLD_METER_SN")] public string OldMeterSn { get; set; } // 철거 미터 일련번호

    [Column("NEW_METER_SN")] public string NewMeterSn { get; set; } // 신규 검침 일련번호

    [Column("BEFORE_GUMCHIM_DT")] public string BeforeGumchimDt { get; set; } // 전회검침일자

    /// <summary>
    /// The reading values are nullable doubles, so a missing reading stays null and is never stored
    /// as zero.
    /// </summary>
    [Column("BEFORE_METER_VALUE")] public double? BeforeMeterValue { get; set; } // 전회검침지침량

    [Column("BEFORE_USAGED_VALUE")] public double? BeforeUsagedValue { get; set; } // 전회사용량

    [Column("OLD_METER_VALUE")] public double? OldMeterValue { get; set; } // 철거 검침량

    [Column("NEW_METER_VALUE")] public double? NewMeterValue { get; set; } // 신규 검침량

    /// <summary>
    /// Marks OldMeterValue or NewMeterValue as unusable, while the value is still kept.
    /// </summary>
    [Column("IMPOSSIBLE_METER_VALUE_YN")]
    public bool IsImpossibleMeterValue { get; set; } // 사용 불가능한 검침량 여부

    [Column("FROZEN_BREAK_YN")] public bool IsFrozenBreak { get; set; } // 동파 파손 여부

    [Column("BUILD_TYPE")] public string BuildType { get; set; } // 용도구분코드

    [Column("FROZEN_REASON")] public string FrozenReason { get; set; } // 미터기 동파원인

    [Column("LAGGING_TYPE")] public string LaggingType { get; set; } // 보온방식

    [Column("NEW_METER_EXPIRE_DT")] public string NewMeterExpireDt { get; set; } // 신규 미터 유효기간

    [Column("NEW_MODEL_ID")] public int NewModelId { get; set; } // 신규 모델ID

    [Column("NEW_METER_GU_NO")] public int NewMeterGuNo { get; set; } // 신규 미터 구분번호

    [Column("NEW_SEALNG_SE_CODE")] public string NewSealngSeCde { get; set; } // 신규 봉인 4구 코드

    /// <summary>
    /// This property and the ones below have no Column attribute. They are filled in memory to
    /// carry the new model name, the verification result, the reasons and the estimates.
    /// </summary>
    public string NewModelName { get; set; } // 신규 모델명

    [Column("OLD_METER_GU_NO")] public int OldMeterGuNo { get; set; } // 철거 미터 구분번호

    [Column("BUILD_USE")] public string BuildUse { get; set; } // 건물용도

    /// <summary>
    /// Starts at the enum's zero value (정상) until it is assigned.
    /// </summary>
    public VerificationResult VerificationResult { get; set; }

    /// <summary>
    /// Starts as an empty list, so it can be appended to without a null check.
    /// </summary>
    public List<AbnormalReason> AbnormalReasonList { get; set; } = new();

    public double? EstimatedUsagedValue { get; set; }

    public CommonCodeInfo? BuildUseInfo { get; set; }
}
