/*
 * Maps the RM unit upload header table, which holds per-upload settings such as display type,
 * delivery method, step, status, company, charge, interval, row count and contract dates. The
 * extension class adds related company and charge objects and a register count for reads that need
 * them.
 */
using LanvoRix;

namespace PellaRen;

[Table("WTIRM_UNIT_UPLOAD_INFO_TB")]
public class RmUnitUploadInfo : BaseDml
{
    [Column("UPLOAD_ID")] public int UploadId { get; set; }
    [Column("UPLOAD_KEY")] public string? UploadKey { get; set; }           //파일업로드키
    [Column("DISPLAY_TYPE")] public DisplayType DisplayType { get; set; }    //표시기(원격검침유닛) 유형
    [Column("DELIVERY_METHOD")]
    public DeliveryMethod DeliveryMethod { get; set; }   //배포방식
    [Column("UPLOAD_STEP")] public UploadStep UploadStep { get; set; }      //업로드 단계
    [Column("UPLOAD_STTUS")] public UploadStatus UploadStatus { get; set; }   //업로드 상태
    [Column("COMPANY_TYPE_ID")]
    public int CompanyTypeId { get; set; }       //통신사 유형 Id
    [Column("COMM_CHARGE_ID")]
    public int CommChargeId { get; set; }        //통신료 Id
    [Column("COMM_INTERVAL")]
    public int CommInterval { get; set; }        //통신 주기
    /// <summary>
    /// Total number of rows in the upload, stored next to the per-row records that share the same
    /// UploadKey.
    /// </summary>
    [Column("ROW_COUNT")] public int RowCount { get; set; }            //전체 행 수
    [Column("UPLOAD_MEMO")] public string? UploadMemo { get; set; }        //메모
    [Column("UPLOAD_FILE_NM")] public string? UploadFileName { get; set; }   //파일명

    [Column("CONTRACT_START_DT")] public string? ContractStartDt { get; set; }   //계약시작일
    [Column("CONTRACT_END_DT")] public string? ContractEndDt { get; set; }    //계약종료일
    [Column("DEFECT_EXPIRATION_DT")] public string? DefectExpirationDt { get; set; }   //하자만료일

    /// <summary>
    /// This is a separate column from UploadFileName above, so the two file names can differ.
    /// </summary>
    [Column("UPLOAD_DB_FILE_NM")] public string? UploadDbFileName { get; set; } //DB파일명
}

public class RmUnitUploadInfoExtension : RmUnitUploadInfo
{
    /// <summary>
    /// These three objects carry no Column attribute, unlike RegisterCount below.
    /// </summary>
    public CompanyType? CompanyType { get; set; }                         //회사 유형 정보
    public CompanyInfo? CompanyInfo { get; set; }                         //회사 정보
    public CommCharge? CommCharge { get; set; }                           //통신료 정보
    [Column("REGISTER_COUNT")] public int RegisterCount { get; set; }              //등록건수
}
