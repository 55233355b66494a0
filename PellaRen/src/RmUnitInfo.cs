using LanvoRix;

namespace PellaRen;

/// <summary>
/// Remote reading unit. Record and unregistered unit models both inherit every mapped column here,
/// so adding or renaming a column changes those tables too. Dates are kept as strings, not
/// DateTime, and any parsing is left to callers. CommInterval defaults to 1, not 0, so a new unit
/// gets a usable interval even when none is set. Counting the communication resource slots, there
/// are two ID/password/key sets, and the second set is optional like the first.
/// RegistDefectExpirationDt, DefectExpirationChgType and DefectExpirationChgReason have no Column
/// attribute. They are carried with the object to describe a change to DefectExpirationDt, while
/// only DefectExpirationDt itself is stored. RecentMaintenanceKey and RecentRmJobKey point at the
/// latest related entries and are null until one exists.
/// </summary>
[Table("WTIRM_UNIT_INFO_TB")]
public class RmUnitInfo : BaseDml
{
    /// <summary>
    /// 원격검침 단위 ID
    /// </summary>
    [Column("RM_UNIT_ID")]
    public int RmUnitId { get; set; } = 0;

    /// <summary>
    /// 원격검침 단위 키
    /// </summary>
    [Column("RM_UNIT_KEY")]
    public string RmUnitKey { get; set; } = null!;

    /// <summary>
    /// 망사 유형 ID
    /// </summary>
    [Column("COMPANY_TYPE_ID")]
    public int CompanyTypeId { get; set; } = 0;

    /// <summary>
    /// 통신 과금 ID
    /// </summary>
    [Column("COMM_CHARGE_ID")]
    public int CommChargeId { get; set; } = 0;

    /// <summary>
    /// 일련번호
    /// </summary>
    [Column("SERIAL_NO")]
    public string? SerialNo { get; set; }

    /// <summary>
    /// 전화번호
    /// </summary>
    [Column("CTN")]
    public string Ctn { get; set; } = null!;

    /// <summary>
    /// 단말기 UUID
    /// </summary>
    [Column("IMEI_UUID")]
    public string ImeiUuid { get; set; } = null!;

    /// <summary>
    /// 장비제조회사코드
    /// </summary>
    [Column("DEVICE_COMPANY_CODE")]
    public string? DeviceCompanyCode { get; set; }

    /// <summary>
    /// 통신 자원 ID 1
    /// </summary>
    [Column("COMM_RES_ID_1")]
    public string? CommResId1 { get; set; }

    /// <summary>
    /// 통신 자원 암호
    /// </summary>
    [Column("COMM_RES_PW_1")]
    public string? CommResPw1 { get; set; }

    /// <summary>
    /// 통신 자원 키 1
    /// </summary>
    [Column("COMM_RES_KEY_1")]
    public string? CommResKey1 { get; set; }

    /// <summary>
    /// 통신 자원 ID 2
    /// </summary>
    [Column("COMM_RES_ID_2")]
    public string? CommResId2 { get; set; }

    /// <summary>
    /// 통신 자원 암호 2
    /// </summary>
    [Column("COMM_RES_PW_2")]
    public string? CommResPw2 { get; set; }

    /// <summary>
    /// 통신 자원 키 2
    /// </summary>
    [Column("COMM_RES_KEY_2")]
    public string? CommResKey2 { get; set; }

    /// <summary>
    /// 장비 로거 키
    /// </summary>
    [Column("DEVICE_LOGGER_KEY")]
    public string? DeviceLoggerKey { get; set; }

    /// <summary>
    /// 자산 상태
    /// </summary>
    [Column("ASSET_STTUS")]
    public AssetStatus AssetStatus { get; set; }

    /// <summary>
    /// 디스플레이 유형
    /// </summary>
    [Column("DISPLAY_TYPE")]
    public DisplayType DisplayType { get; set; }

    /// <summary>
    /// 원격검침 해지일자
    /// </summary>
    [Column("RM_CANCEL_DT")]
    public string? RmCancelDt { get; set; }

    /// <summary>
    /// 원격검침 폐기일자
    /// </summary>
    [Column("RM_DISPOSE_DT")]
    public string? RmDisposeDt { get; set; }

    /// <summary>
    /// 가장 최근 유지보수 키
    /// </summary>
    [Column("RECENT_MAINTENANCE_KEY")]
    public string? RecentMaintenanceKey { get; set; }

    /// <summary>
    /// 가장 최근 원격검침 작업 키
    /// </summary>
    [Column("RECENT_RM_JOB_KEY")]
    public string? RecentRmJobKey { get; set; }

    /// <summary>
    /// 비고
    /// </summary>
    [Column("NOTE")]
    public string? Note { get; set; }

    /// <summary>
    /// 통신 간격
    /// </summary>
    [Column("COMM_INTERVAL")]
    public int CommInterval { get; set; } = 1;

    /// <summary>
    /// 계약 시작일자
    /// </summary>
    [Column("CONTRACT_START_DT")]
    public string? ContractStartDt { get; set; }

    /// <summary>
    /// 계약 종료일자
    /// </summary>
    [Column("CONTRACT_END_DT")]
    public string? ContractEndDt { get; set; }

    /// <summary>
    /// 배송 방법
    /// </summary>
    [Column("DELIVERY_METHOD")]
    public DeliveryMethod DeliveryMethod { get; set; }

    /// <summary>
    /// 하자 만료일자
    /// </summary>
    [Column("DEFECT_EXPIRATION_DT")]
    public string? DefectExpirationDt { get; set; }

    /// <summary>
    /// 등록 하자 만료일자
    /// </summary>
    public string? RegistDefectExpirationDt { get; set; }

    /// <summary>
    /// 하자 만료일자 변경유형
    /// </summary>
    public RmDefectExpirationChgType DefectExpirationChgType { get; set; }

    /// <summary>
    /// 하자 만료일자 변경사유
    /// </summary>
    public string? DefectExpirationChgReason { get; set; }
}
