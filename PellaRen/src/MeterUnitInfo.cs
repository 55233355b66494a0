/*
 * Describes a water meter, whose Table and Column attributes name WTIMETER_UNIT_INFO_TB and its
 * columns: identity, model, original and current GIS coordinates and addresses, seal, bundle and
 * latest maintenance keys. Dates are held as strings, and CalcMeterExpireDt turns the transfer
 * date, or the manufacture date when no transfer date is recorded, into an expiry date a given
 * number of years later, also as a yyyyMMdd string.
 */
using System;
using LanvoRix;
using EldaVio;

namespace PellaRen;

/// <summary>
///	미터 정보
/// </summary>
[Table("WTIMETER_UNIT_INFO_TB")]
public class MeterUnitInfo : BaseDml
{
    [Column("METER_UNIT_ID")] public int MeterUnitId { get; set; } // 미터기식별자

    [Column("METER_UNIT_KEY")] public string MeterUnitKey { get; set; } // 미터기식별키

    [Column("UPJONG_CODE")] public string UpJongCode { get; set; } // 업종구분코드

    [Column("METER_GU_NO")] public int MeterGuNo { get; set; } // 미터기구분번호

    [Column("METER_GU_CODE")] public string MeterGuCode { get; set; } // 미터기구분코드

    [Column("METER_GU_BIG_TYPE")] public MeterGuBigType MeterGuBigType { get; set; } // 미터기구분대분류

    [Column("JOJUNG_CODE")] public string JoJungCode { get; set; } // 조정코드

    [Column("METER_INSERT_DT")] public string MeterInsertDt { get; set; } // 제조일자

    [Column("METER_TRANS_DT")] public string MeterTransDt { get; set; } // 반입일자

    [Column("METER_EXPIRE_DT")] public string MeterExpireDt { get; set; } // 유효기간

    [Column("METER_DURABILITY")] public MeterDurability MeterDurability { get; set; } // 유효기간

    [Column("METER_KIND")] public string MeterKind { get; set; } // 미터종류코드

    [Column("METER_TYPE")] public string MeterType { get; set; } // 미터기모델기본정보

    [Column("MODEL_ID")] public int ModelId { get; set; } // 모델식별자

    [Column("METER_MODEL_CODE")] public string MeterModelCode { get; set; } // 미터기모델코드

    [Column("METER_SN")] public string MeterSn { get; set; } // 미터기일련번호

    [Column("METER_DESC")] public string MeterDesc { get; set; } // 비고

    [Column("ORIGIN_GIS_X")] public double OriginGisX { get; set; } // 원 GIS_X좌표

    [Column("ORIGIN_GIS_Y")] public double OriginGisY { get; set; } // 원 GIS_Y좌표

    [Column("GIS_X")] public double GisX { get; set; } // GIS X좌표

    [Column("GIS_Y")] public double GisY { get; set; } // GIS Y좌표

    [Column("ORIGIN_METER_ADDR1")] public string OriginMeterAddr1 { get; set; } // 원설치주소1

    [Column("ORIGIN_METER_ADDR2")] public string OriginMeterAddr2 { get; set; } // 원설치주소2

    [Column("METER_ADDR1")] public string MeterAddr1 { get; set; } // 설치주소1

    [Column("METER_ADDR2")] public string MeterAddr2 { get; set; } // 설치주소2

    [Column("THING_NO")] public string ThingNo { get; set; } // 물건번호

    [Column("SUJUN_NO")] public string SuJunNo { get; set; } // 수전번호

    [Column("SEALNG_SE_CODE")] public string SealngSeCode { get; set; } // 봉인4구 코드

    [Column("SEALNG_NO")] public string SealngNo { get; set; } // 봉인번호

    [Column("BUNDLE_NO")] public string BundleNo { get; set; } // 다발설치번호

    [Column("RECENT_MAINTENANCE_KEY")] public string RecentMaintenanceKey { get; set; } // 최종 성능계 교체/점검 key

    [Column("RECENT_METER_JOB_KEY")] public string RecentMeterJobKey { get; set; } // 최종 성능계 교체/점검항목 key

    [Column("NOTE")] public string? Note { get; set; } // 비고

    [Column("DEFECT_EXPIRATION_DT")] public string? DefectExpirationDt { get; set; } // 불량유효기간일자

    #region 미터기유효기계산

    /// <summary>
    /// Picks a base date, parses it as yyyyMMdd and adds meterDurabilityYear years; for example a
    /// transfer date of 20200315 with 8 years gives 20280315. DateTime.AddYears keeps the day where
    /// it can, so 20200229 plus 1 year gives 20210228, and a negative count moves the date back.
    /// </summary>
    public string CalcMeterExpireDt(int meterDurabilityYear)
    {
        string? dateString = null;
        // A blank or "-" transfer date counts as not recorded, so MeterInsertDt is used instead;
        // MeterInsertDt itself is not checked here.
        if (string.IsNullOrWhiteSpace(MeterTransDt) || MeterTransDt == "-")
            dateString = MeterInsertDt;
        else
            dateString = MeterTransDt;

        DateTime? parsedDate = DateUtil.ParseDate(dateString, "yyyyMMdd");

        // Years are added only when parsing produced a date; otherwise the null passes through
        // unchanged.
        if (parsedDate.HasValue)
            parsedDate = parsedDate.Value.AddYears(meterDurabilityYear);


        // A date that could not be parsed yields an empty string rather than null, so callers get
        // "" for an unknown expiry.
        return parsedDate?.ToString("yyyyMMdd") ?? "";
    }

    #endregion
}
