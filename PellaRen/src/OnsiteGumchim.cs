/*
 * Describes an on-site meter reading, whose Table and Column attributes name WTIONSITE_GUMCHIM_TB
 * and its columns: notice month, reading date, how the reading was entered, current and previous
 * reading and usage values, the reader, tax and deletion flags and the consumer key. The last
 * three properties have no Column attribute and carry a related image, reader and common-code
 * record alongside the row.
 */
using LanvoRix;

namespace PellaRen;

/// <summary>
/// 현장검침정보
/// </summary>
[Table("WTIONSITE_GUMCHIM_TB")]
public class OnsiteGumchim : BaseDml
{
    [Column("ONSITE_GUMCHIM_ID")] public int OnsiteGumchimId { get; set; } // 현장검침식별자

    [Column("ONSITE_GUMCHIM_KEY")] public string OnsiteGumchimKey { get; set; } // 현장검침식별키

    [Column("NOTIFICATION_MONTH")] public string NotificationMonth { get; set; } // 고지월

    [Column("GUMCHIM_DT")] public string GumchimDt { get; set; } // 검침일자

    [Column("REGISTRATION_TYPE")]
    public GumchimRegistType GumchimRegistType { get; set; } // 검침입력구분(파일업로드-0,모바일-1,웹-2)

    [Column("GUMCHIM_CD")] public string GumchimCd { get; set; } // 검침종류코드

    [Column("METER_VALUE")] public double MeterValue { get; set; } // 지침량

    [Column("USAGED_VALUE")] public double UsagedValue { get; set; } // 사용량

    /// <summary>
    /// Previous reading and usage are nullable and can be left empty, while the current MeterValue
    /// and UsagedValue cannot be null.
    /// </summary>
    [Column("BEFORE_METER_VALUE")] public double? BeforeMeterValue { get; set; } // 전회지침량

    [Column("BEFORE_USAGED_VALUE")] public double? BeforeUsagedValue { get; set; } // 전회사용량

    [Column("METERMAN_ID")] public int MetermanId { get; set; } // 검침원ID

    [Column("METERMAN_CODE")] public string MetermanCode { get; set; } // 검침원구분코드

    [Column("NOTE")] public string? Note { get; set; } // 비고

    [Column("TAX_APPLY_YN")] public bool IsTaxApply { get; set; } // 세금 적용 유무

    [Column("DELETED_YN")] public bool IsDeleted { get; set; } // 삭제여부

    [Column("SUY_PK_MAIN")] public string SuyPkMain { get; set; } // 수요자 PK

    public OnsiteGumchimImg OnsiteGumchimImg { get; set; }

    public MeterManInfo MeterManInfo { get; set; }

    public CommonCodeInfo? GumchimCodeInfo { get; set; }
}
