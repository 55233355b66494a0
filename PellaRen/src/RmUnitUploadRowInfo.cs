/*
 * Maps one row of an uploaded unit sheet, linked to its upload header through UploadKey. Each row
 * holds its row number, validation status and memo, device identifiers and two sets of carrier
 * resource credentials.
 */
using LanvoRix;

namespace PellaRen;

/// <summary>
/// Derives from BaseDmlInsert, while the upload header class derives from BaseDml.
/// </summary>
[Table("WTIRM_UNIT_UPLOAD_ROW_INFO_TB")]
public class RmUnitUploadRowInfo : BaseDmlInsert
{
    [Column("UPLOAD_ROW_ID")] public int UploadRowId { get; set; }
    [Column("UPLOAD_ROW_KEY")] public string? UploadRowKey { get; set; }        //업로드 Row 고유키
    [Column("UPLOAD_KEY")] public string? UploadKey { get; set; }           //파일업로드키
    [Column("UPLOAD_STEP")] public UploadStep UploadStep { get; set; }      //업로드 단계
    [Column("ROW_NUM")] public int RowNum { get; set; }               //행번호
    [Column("VALID_STTUS")] public ValidStatus ValidStatus { get; set; }     //유효성 상태
    [Column("VALID_STTUS_MEMO")] public string? ValidStatusMemo { get; set; }   //유효성 상태 메모

    [Column("SERIAL_NO")] public string? SerialNo { get; set; }         //유닛일련번호
    [Column("CTN")] public string? Ctn { get; set; }       //CTN
    [Column("IMEI_UUID")] public string? ImeiUuid { get; set; }      //IMEI_UUID
    [Column("DEVICE_COMPANY_CODE")] public string? DeviceCompanyCode { get; set; } //제조사코드

    /// <summary>
    /// Fields ending in 1 hold the primary set and fields ending in 2 the backup set, each set with
    /// an ID, a password and a key.
    /// </summary>
    [Column("COMM_RES_ID_1")] public string? CommResId1 { get; set; }    //통신사리소스ID_주
    [Column("COMM_RES_PW_1")] public string? CommResPw1 { get; set; }    //통신사리소스PW_주
    [Column("COMM_RES_KEY_1")] public string? CommResKey1 { get; set; }   //통신사리소스IDPW고유키_주
    [Column("COMM_RES_ID_2")] public string? CommResId2 { get; set; }    //통신사리소스ID_백업
    [Column("COMM_RES_PW_2")] public string? CommResPw2 { get; set; }    //통신사리소스PW_백업
    [Column("COMM_RES_KEY_2")] public string? CommResKey2 { get; set; }   //통신사리소스IDPW고유키_백업

    [Column("DEVICE_LOGGER_KEY")] public string? DeviceLoggerKey { get; set; }  //기기로거키
}
