using LanvoRix;

namespace PellaRen;

/// <summary>
/// 현장검침업로드 로우 정보
/// </summary>
[Table("WTIONSITE_GUMCHIM_UPLOAD_ROW_INFO_TB")]
public class OnsiteGumchimUploadRowInfo : BaseDmlInsert
{
    /// <summary>
    /// A raw parsed row of a reading upload. It derives from BaseDmlInsert instead of BaseDml,
    /// unlike the header.
    /// </summary>
    [Column("UPLOAD_ROW_ID")] public int UploadRowId { get; set; } // 검침업로드ID

    [Column("UPLOAD_ROW_KEY")] public string UploadRowKey { get; set; } // 검침업로드key

    [Column("UPLOAD_KEY")] public string UploadKey { get; set; } // 검침업로드key

    [Column("UPLOAD_STEP")]
    public UploadStep UploadStep { get; set; } // 업로드단계(1. 전체검증, 2. 파일업로드, 3. 데이터검증, 4. 정산)

    [Column("ROW_NUM")] public int RowNum { get; set; } // 로우번호

    /// <summary>
    /// A per-row result. The memo holds the reason when the row is rejected.
    /// </summary>
    [Column("VALID_STTUS")] public ValidStatus ValidStatus { get; set; } // 유효상태

    [Column("VALID_STTUS_MEMO")] public string? ValidStatusMemo { get; set; } // 유효상태메모

    /// <summary>
    /// A billing month in yyyyMM form, for example 202403.
    /// </summary>
    [Column("NOTIFICATION_MONTH")] public string NotificationMonth { get; set; } //고지월(요금yyyyMM)

    [Column("REGULAR_DAY")] public string RegularDay { get; set; } // 검침주기코드

    /// <summary>
    /// The customer key arrives split into five parts.
    /// </summary>
    [Column("SUY_PK_1")] public string SuyPk1 { get; set; } // 공급자 PK

    [Column("SUY_PK_2")] public string SuyPk2 { get; set; } // 공급자 PK

    [Column("SUY_PK_3")] public string SuyPk3 { get; set; } // 공급자 PK

    [Column("SUY_PK_4")] public string SuyPk4 { get; set; } // 공급자 PK

    [Column("SUY_PK_5")] public string SuyPk5 { get; set; } // 공급자 PK

    [Column("SUY_NM")] public string? SuyName { get; set; } //수요자명

    /// <summary>
    /// Nullable because a row can fail before its values parse. The stored reading, OnsiteGumchim,
    /// requires them.
    /// </summary>
    [Column("METER_VALUE")] public double? MeterValue { get; set; } // 지침량

    [Column("USAGED_VALUE")] public double? UsagedValue { get; set; } // 사용량

    [Column("GUMCHIM_CD")] public string? GumchimCd { get; set; } // 검침종류코드

    [Column("GUMCHIM_DT")] public string? GumchimDt { get; set; } // 검침일자

    [Column("NOTE")] public string? Note { get; set; } // 비고

    [Column("METERMAN_NM")] public string MeterManName { get; set; } // 검침원 이름

    /// <summary>
    /// Entries are separated by "|", and each holds name#crc#original name split by "#". A trailing
    /// "|" leaves an empty last entry.
    /// </summary>
    [Column("IMG_DATA")] public string ImgData { get; set; } // 이미지이름#이미지cbrc#이미지원본명|이미지이름#이미지cbrc#이미지원본명|
}
