/*
 * Holds one customer-and-meter row of the WTITAX_SUYONGGA_DORBELOR table, with each property bound
 * to a column by its Column attribute. For a customer or meter not yet on record, ToSuyonggaInfo
 * and ToMeterUnitInfo build a fresh SuyonggaInfo or MeterUnitInfo from the row and fill the
 * remaining fields with fixed defaults. For an existing record, the two CheckChanges overloads
 * compare it field by field, overwrite differing fields in place and return readable old -> new
 * entries. IsTaxSystemApplied compares meter dates, and optionally serials, to decide whether the
 * existing meter already reflects this row, and then clears the record's update-skip flag.
 * GetPkNumsKey builds a composite lookup key from three key parts.
 */
using System;
using System.Collections.Generic;
using LanvoRix;
using EldaVio;

namespace PellaRen;

/// <summary>
/// 수용가 정보 통합징수 (DB검색결과)
/// </summary>

#pragma warning disable 1591

[Table("WTITAX_SUYONGGA_DORBELOR")]
public class TaxSuyonggaInfoDorbelor : BaseDmlInsert
{
    #region 속성

    /// <summary>
    /// SuyPk1 through SuyPk5 are the customer key parts. CheckChanges labels them 시군구코드, 수용가번호,
    /// 수전번호, 자원구분 and 분구, and GetPkNumsKey joins only parts 2 to 4.
    /// </summary>
    [Column("SUY_PK_1")]
    public string SuyPk1 { get; set; }

    [Column("SUY_PK_2")]
    public string SuyPk2 { get; set; }

    [Column("SUY_PK_3")]
    public string SuyPk3 { get; set; }

    [Column("SUY_PK_4")]
    public string SuyPk4 { get; set; }

    [Column("SUY_PK_5")]
    public string SuyPk5 { get; set; }

    /// <summary>
    /// Kept as its own column. The code copies and compares it directly and never builds it from
    /// the five parts.
    /// </summary>
    [Column("SUY_PK_FULL")]
    public string SuyPkFull { get; set; }

    [Column("SUY_NO_COMMON")]
    public string SuyNoCommon { get; set; }

    /// <summary>
    /// Both ToSuyonggaInfo and CheckChanges turn a null BlockCode1 into an empty string. BlockCode2
    /// is passed through as is, so a null there can reach Block2Code.
    /// </summary>
    [Column("BLK_CODE1")]
    public string BlockCode1 { get; set; }

    [Column("BLK_CODE2")]
    public string BlockCode2 { get; set; }

    /// <summary>
    /// Only ToSuyonggaInfo reads this, turning null into an empty string. Neither change check
    /// compares it.
    /// </summary>
    [Column("BUNGU")]
    public string BunGu { get; set; }

    /// <summary>
    /// Feeds MeterUnitInfo.JoJungCode rather than the customer record, and is compared by the meter
    /// overload of CheckChanges.
    /// </summary>
    [Column("JOJUNG_CODE")]
    public string JojungCode { get; set; }

    [Column("SUY_NM")]
    public string SuyName { get; set; }

    /// <summary>
    /// ToSuyonggaInfo sets SuySangHo to an empty string instead of copying this column, and no
    /// change check covers it.
    /// </summary>
    [Column("SUY_SANGHO")]
    public string SuySangHo { get; set; }

    [Column("SUY_ADDR1")]
    public string SuyAddr1 { get; set; }

    [Column("SUY_ADDR2")]
    public string SuyAddr2 { get; set; }

    [Column("SUY_ADDR_DETAIL")]
    public string SuyAddrDetail { get; set; }

    [Column("SEARCHED_BLOCK_ID")]
    public int SearchedBlockId { get; set; }

    [Column("SUY_TEL_NO")]
    public string SuyTelNo { get; set; }

    [Column("SUY_PHONE_NO")]
    public string SuyPhoneNo { get; set; }

    /// <summary>
    /// Feeds MeterUnitInfo.UpJongCode. Null becomes an empty string both in ToMeterUnitInfo and in
    /// the meter change check.
    /// </summary>
    [Column("UPJONG")]
    public string UpJong { get; set; }

    /// <summary>
    /// Mapped to MeterGuCode, which the change message calls 구경. The conversion sets MeterGuNo to 0
    /// and does not derive it from this code.
    /// </summary>
    [Column("MET_GU_CODE")]
    public string MetGuCode { get; set; }

    [Column("IS_BIG")]
    public int IsBig { get; set; }

    /// <summary>
    /// An int, so CheckChanges compares it with != instead of StringUtil.Compare and assigns it
    /// without any null substitution.
    /// </summary>
    [Column("GAGUSU")]
    public int Gagusu { get; set; }

    /// <summary>
    /// 계량기 설치일자 (yyyyMMdd)
    /// </summary>
    [Column("METER_INSERTDATE")]
    public string MeterInsDt { get; set; }

    /// <summary>
    /// 계량기 교체일자 (yyyyMMdd)
    /// </summary>
    [Column("METER_TRANSDATE")]
    public string MeterTransDt { get; set; }

    /// <summary>
    /// 계량기 만료일자 (yyyyMMdd)
    /// </summary>
    [Column("METER_EXPIREDATE")]
    public string MeterExpireDt { get; set; }

    /// <summary>
    /// 계량기 종류
    /// </summary>
    [Column("METER_KIND")]
    public string MeterKind { get; set; }

    /// <summary>
    /// 계량기 타입
    /// </summary>
    [Column("METER_TYPE")]
    public string MeterType { get; set; }

    /// <summary>
    /// 계량기 모델
    /// </summary>
    [Column("METER_MODEL")]
    public string MeterModel { get; set; }

    /// <summary>
    /// 계량기 시리얼번호
    /// </summary>
    [Column("METER_SN")]
    public string MeterSn { get; set; }

    /// <summary>
    /// ToMeterUnitInfo writes an empty MeterDesc instead of this column, and the meter change check
    /// does not compare it.
    /// </summary>
    [Column("METER_DESC")]
    public string MeterDesc { get; set; }

    /// <summary>
    /// 검침원 코드
    /// </summary>
    [Column("METER_MAN")]
    public string MeterMan { get; set; }

    /// <summary>
    /// 상위 행정동 SN (YJDS_GRID_INFO)
    /// </summary>
    [Column("LOCGOV_CODE")]
    public string LocGovCode { get; set; }

    /// <summary>
    /// 하위 행정동 SN (YJDS_GRID_INFO)
    /// </summary>
    [Column("B_EMD_CODE")]
    public string BEmdCode { get; set; }

    /// <summary>
    /// 행정동 코드 (YJDS_GRID_INFO)
    /// </summary>
    [Column("EMD_CODE")]
    public string EmdCode { get; set; }

    /// <summary>
    /// 검침일자
    /// </summary>
    [Column("MTINSP_DE")]
    public string MtinspDe { get; set; }

    /// <summary>
    /// 일련번호 1
    /// </summary>
    [Column("SN1")]
    public string Sn1 { get; set; }

    /// <summary>
    /// 일련번호 2
    /// </summary>
    [Column("SN2")]
    public string Sn2 { get; set; }

    /// <summary>
    /// 검침번호
    /// </summary>
    [Column("GUM_NO")]
    public string GumNo { get; set; }

    /// <summary>
    /// 사업소 코드
    /// </summary>
    [Column("BIZPLC_ID")]
    public string BizPlcId { get; set; }

    /// <summary>
    /// 대량급수_여부
    /// </summary>
    [Column("LRGE_WAPTCNSM_AT")]
    public string LrgeWaptcnsmAt { get; set; }

    /// <summary>
    /// 대량급수_업데이트
    /// </summary>
    [Column("WAPTCNSM_UPDT_DT")]
    public string WaptcnsmUpdtDt { get; set; }

    /// <summary>
    /// WSST_SN
    /// </summary>
    [Column("WSST_SN")]
    public string WsstSn { get; set; }

    /// <summary>
    /// 다량사용자 업데이트 단위?
    /// </summary>
    [Column("WSUPNDRN_UPDT_DT")]
    public string WsupndrnUpdtDt { get; set; }

    /// <summary>
    /// WSST_BUNDLE_NO
    /// </summary>
    [Column("WSST_BUNDLE_NO")]
    public string WsstBundleNo { get; set; }

    /// <summary>
    /// 앞에 4자리
    /// </summary>
    [Column("SUBSTR_WSST_BUNDLE_NO")]
    public string SubStrWsstBundleNo { get; set; }

    /// <summary>
    /// WSST_UPDT_DT
    /// </summary>
    [Column("WSST_UPDT_DT")]
    public string WsstUpdtDt { get; set; }

    /// <summary>
    /// 계량기 사물번호
    /// </summary>
    [Column("THING_NO")]
    public string ThingNo { get; set; }

    /// <summary>
    /// 계량기 수준원점번호
    /// </summary>
    [Column("SUJUN_NO")]
    public string SujunNo { get; set; }

    /// <summary>
    /// 봉인유형코드
    /// </summary>
    [Column("SEALNG_SE_CODE")]
    public string SealngSeCode { get; set; }

    /// <summary>
    /// 계량기 봉인번호
    /// </summary>
    [Column("SEALNG_NO")]
    public string SealngNo { get; set; }

    /// <summary>
    /// 공동사용 인원수
    /// </summary>
    [Column("SLYBSLF_HSHLD_CO")]
    public string SlybslfHshldCo { get; set; }

    /// <summary>
    /// 수용가 번호
    /// </summary>
    [Column("BUNDLE_NO")]
    public string BundleNo { get; set; }

    #endregion

    #region 메서드
    #region ToSuyonggaInfo
    /// <summary>
    /// 통합징수 수용가 정보를 기존 수용가 정보로 변환
    /// </summary>
    /// <param name="suyPkMain"></param>
    /// <param name="suyPkRm"></param>
    /// <returns></returns>
    public SuyonggaInfo ToSuyonggaInfo(string suyPkMain, string suyPkRm)
    {
        // The catch only rethrows with a bare throw, which keeps the original stack trace. Any
        // exception from building the object therefore reaches the caller unchanged.
        try
        {
            // Ids and block id are left at 0 and contact fields at "" here; they are expected to
            // be resolved or filled after conversion. BEmdCode takes the BEmdCode column.
            var result = new SuyonggaInfo
            {
                SuyPkMain = suyPkMain,
                SuyPkRm = suyPkRm,
                EmdLocGovId = 0,
                BEmdLocGovId = 0,
                EmdCode = this.EmdCode,
                BEmdCode = this.BEmdCode,
                BlockId = 0,
                Block1Code = this.BlockCode1 ?? "",
                Block2Code = this.BlockCode2,
                BunGu = this.BunGu ?? "",
                SuyPk1 = this.SuyPk1,
                SuyPk2 = this.SuyPk2,
                SuyPk3 = this.SuyPk3,
                SuyPk4 = this.SuyPk4,
                SuyPk5 = this.SuyPk5,
                SuyPkFull = this.SuyPkFull,
                SuyNoCommon = this.SuyNoCommon,
                SuyName = this.SuyName,
                SuySangHo = "",
                SuyAddr1 = this.SuyAddr1,
                SuyAddr2 = this.SuyAddr2,
                SuyAddrDetail = this.SuyAddrDetail,
                SearchedBlockId = 0,
                SuyTelNo = "",
                SuyPhoneNo = "",
                Gagusu = this.Gagusu,
                MeterManId = 0,
                MeterManCode = this.MeterMan,
                RmUnitInsertDt = "",
                RmUnitTransDt = "",
                RecentMaintenanceKey = "",
                RecentRmJobKey = "",
                RecentMeterJobKey = "",
                MeterUnitKey = "",
                RmUnitKey = "",
                Note = "",
                NabGiIl = this.MtinspDe,
                GumChimIl = this.MtinspDe,
                GumChimJuGi = 1,
                GumChimOddEven = 0,
                RegisterDt = ConstCommunicationSM.DefaultDbDate,
                RegisterUser = "system(default)",
                LastUpdateDt = ConstCommunicationSM.DefaultDbDate,
                LastUpdateUser = "system(default)"
            };

            // Each call builds a new object and leaves this row unchanged. NabGiIl and GumChimIl
            // both come from MtinspDe, but CheckChanges later updates only GumChimIl. Register and
            // update stamps use ConstCommunicationSM.DefaultDbDate and "system(default)" rather
            // than the current time or a real user.
            return result;
        }
        catch (Exception)
        {
            throw;
        }
    }
    #endregion
    #region ToMeterUnitInfo
    /// <summary>
    /// 통합징수 수용가 정보를 기존 계량기 정보로 변환
    /// </summary>
    /// <param name="meterUnitKey"></param>
    /// <returns></returns>
    public MeterUnitInfo ToMeterUnitInfo(string meterUnitKey)
    {
        // Same pattern as ToSuyonggaInfo: the catch adds no handling and rethrows.
        try
        {
            // The meter id is 0 and the GIS coordinates and addresses are left empty, so a new
            // meter from this path has no location until set elsewhere. The big-type flag starts
            // as 전체 regardless of IsBig.
            var result = new MeterUnitInfo
            {
                MeterUnitId = 0,
                MeterUnitKey = meterUnitKey,
                UpJongCode = this.UpJong ?? "",
                MeterGuNo = 0,
                MeterGuCode = this.MetGuCode ?? "",
                MeterGuBigType = MeterGuBigType.전체,
                JoJungCode = this.JojungCode ?? "",
                MeterInsertDt = this.MeterInsDt ?? "",
                MeterTransDt = this.MeterTransDt ?? "",
                MeterExpireDt = this.MeterExpireDt ?? "",
                MeterKind = this.MeterKind ?? "",
                MeterType = this.MeterType ?? "",
                ModelId = 0,
                MeterModelCode = this.MeterModel ?? "",
                MeterSn = this.MeterSn ?? "",
                MeterDesc = "",
                OriginGisX = 0,
                OriginGisY = 0,
                GisX = 0,
                GisY = 0,
                OriginMeterAddr1 = "",
                OriginMeterAddr2 = "",
                MeterAddr1 = "",
                MeterAddr2 = "",
                ThingNo = this.ThingNo,
                SuJunNo = this.SujunNo,
                SealngSeCode = this.SealngSeCode,
                SealngNo = this.SealngNo,
                BundleNo = this.BundleNo,
                RecentMaintenanceKey = "",
                RecentMeterJobKey = "",
                Note = "",
                RegisterDt = ConstCommunicationSM.DefaultDbDate,
                RegisterUser = "system(default)",
                LastUpdateDt = ConstCommunicationSM.DefaultDbDate,
                LastUpdateUser = "system(default)"
            };

            // The string meter columns pass through ?? "" here. ThingNo, SujunNo, SealngSeCode,
            // SealngNo and BundleNo are copied as is and can stay null.
            return result;
        }
        catch (Exception)
        {
            throw;
        }
    }
    #endregion
    #region CheckChanges
    /// <summary>
    /// 수용가 변경점 확인
    /// </summary>
    public List<SuyonggaChangeInfo> CheckChanges(ref SuyonggaInfo suyonggaInfo)
    {
        // The list is created before the try so that entries gathered before an exception are
        // still returned. The empty catch then ends the checks early instead of propagating.
        var result = new List<SuyonggaChangeInfo>();

        try
        {
            // A null record skips every comparison, and the method returns an empty list.
            if (suyonggaInfo != null)
            {
                // Every string check follows the same steps. StringUtil.Compare tests the stored
                // value against this row's value. The entry text is built before the overwrite, so
                // it shows old -> new. Then the stored field is replaced, usually with null turned
                // into an empty string. For example, stored SuyPkFull A1 and row value A2 add
                // 수용가관리번호(A1 -> A2) and leave SuyPkFull as A2.
                if (0 != StringUtil.Compare(suyonggaInfo.SuyPkFull, this.SuyPkFull))
                {
                    result.Add(new SuyonggaChangeInfo(SuyonggaChangeType.수용가, $"수용가관리번호({suyonggaInfo.SuyPkFull} -> {this.SuyPkFull})"));
                    suyonggaInfo.SuyPkFull = this.SuyPkFull ?? "";
                }

                if (0 != StringUtil.Compare(suyonggaInfo.SuyNoCommon, this.SuyNoCommon))
                {
                    result.Add(new SuyonggaChangeInfo(SuyonggaChangeType.수용가, $"수용가공용번호({suyonggaInfo.SuyNoCommon} -> {this.SuyNoCommon})"));
                    suyonggaInfo.SuyNoCommon = this.SuyNoCommon ?? "";
                }

                if (0 != StringUtil.Compare(suyonggaInfo.SuyName, this.SuyName))
                {
                    result.Add(new SuyonggaChangeInfo(SuyonggaChangeType.수용가, $"수용가명({suyonggaInfo.SuyName} -> {this.SuyName})"));
                    suyonggaInfo.SuyName = this.SuyName ?? "";
                }
                if (0 != StringUtil.Compare(suyonggaInfo.SuyAddr1, this.SuyAddr1))
                {
                    result.Add(new SuyonggaChangeInfo(SuyonggaChangeType.수용가, $"수용가주소1({suyonggaInfo.SuyAddr1} -> {this.SuyAddr1})"));
                    suyonggaInfo.SuyAddr1 = this.SuyAddr1 ?? "";
                }
                if (0 != StringUtil.Compare(suyonggaInfo.SuyAddr2, this.SuyAddr2))
                {
                    result.Add(new SuyonggaChangeInfo(SuyonggaChangeType.수용가, $"수용가주소2({suyonggaInfo.SuyAddr2} -> {this.SuyAddr2})"));
                    suyonggaInfo.SuyAddr2 = this.SuyAddr2 ?? "";
                }

                if (0 != StringUtil.Compare(suyonggaInfo.SuyPk1, this.SuyPk1))
                {
                    result.Add(new SuyonggaChangeInfo(SuyonggaChangeType.수용가, $"시군구코드({suyonggaInfo.SuyPk1} -> {this.SuyPk1})"));
                    suyonggaInfo.SuyPk1 = this.SuyPk1 ?? "";
                }
                if (0 != StringUtil.Compare(suyonggaInfo.SuyPk2, this.SuyPk2))
                {
                    result.Add(new SuyonggaChangeInfo(SuyonggaChangeType.수용가, $"수용가번호({suyonggaInfo.SuyPk2} -> {this.SuyPk2})"));
                    suyonggaInfo.SuyPk2 = this.SuyPk2 ?? "";
                }

                if (0 != StringUtil.Compare(suyonggaInfo.SuyPk3, this.SuyPk3))
                {
                    result.Add(new SuyonggaChangeInfo(SuyonggaChangeType.수용가, $"수전번호({suyonggaInfo.SuyPk3} -> {this.SuyPk3})"));
                    suyonggaInfo.SuyPk3 = this.SuyPk3 ?? "";
                }
                if (0 != StringUtil.Compare(suyonggaInfo.SuyPk4, this.SuyPk4))
                {
                    result.Add(new SuyonggaChangeInfo(SuyonggaChangeType.수용가, $"자원구분({suyonggaInfo.SuyPk4} -> {this.SuyPk4})"));
                    suyonggaInfo.SuyPk4 = this.SuyPk4 ?? "";
                }
                if (0 != StringUtil.Compare(suyonggaInfo.SuyPk5, this.SuyPk5))
                {
                    result.Add(new SuyonggaChangeInfo(SuyonggaChangeType.수용가, $"분구({suyonggaInfo.SuyPk5} -> {this.SuyPk5})"));
                    suyonggaInfo.SuyPk5 = this.SuyPk5 ?? "";
                }

                // For example, stored 2 and row value 3 add 가구수(2 -> 3), and Gagusu becomes 3.
                if (suyonggaInfo.Gagusu != this.Gagusu)
                {
                    result.Add(new SuyonggaChangeInfo(SuyonggaChangeType.수용가, $"가구수({suyonggaInfo.Gagusu} -> {this.Gagusu})"));
                    suyonggaInfo.Gagusu = this.Gagusu;
                }

                if (0 != StringUtil.Compare(suyonggaInfo.MeterManCode, this.MeterMan))
                {
                    result.Add(new SuyonggaChangeInfo(SuyonggaChangeType.수용가, $"검침원({suyonggaInfo.MeterManCode} -> {this.MeterMan})"));
                    suyonggaInfo.MeterManCode = this.MeterMan ?? "";
                }

                // Unlike most fields, MtinspDe is assigned without ?? "", so a null row value
                // stays null. NabGiIl, which ToSuyonggaInfo also fills from MtinspDe, is neither
                // compared nor updated here.
                if (0 != StringUtil.Compare(suyonggaInfo.GumChimIl, this.MtinspDe))
                {
                    result.Add(new SuyonggaChangeInfo(SuyonggaChangeType.수용가, $"검침일({suyonggaInfo.GumChimIl} -> {this.MtinspDe})"));
                    suyonggaInfo.GumChimIl = this.MtinspDe;
                }

                if (0 != StringUtil.Compare(suyonggaInfo.EmdCode, this.EmdCode))
                {
                    result.Add(new SuyonggaChangeInfo(SuyonggaChangeType.수용가, $"행정동코드({suyonggaInfo.EmdCode} -> {this.EmdCode})"));
                    suyonggaInfo.EmdCode = this.EmdCode ?? "";
                }
                // This compares against BEmdCode, which ToSuyonggaInfo also fills from the
                // BEmdCode column. A record built by that method and checked right away reports
                // no change on this field.
                if (0 != StringUtil.Compare(suyonggaInfo.BEmdCode, this.BEmdCode))
                {
                    result.Add(new SuyonggaChangeInfo(SuyonggaChangeType.수용가, $"법정동코드({suyonggaInfo.BEmdCode} -> {this.BEmdCode})"));
                    suyonggaInfo.BEmdCode = this.BEmdCode ?? "";
                }
                // 블록 변경
                if (0 != StringUtil.Compare(suyonggaInfo.Block1Code, this.BlockCode1))
                {
                    result.Add(new SuyonggaChangeInfo(SuyonggaChangeType.수용가, $"블록1코드({suyonggaInfo.Block1Code} -> {this.BlockCode1})"));
                    suyonggaInfo.Block1Code = this.BlockCode1 ?? "";
                }
                // Block2Code likewise takes BlockCode2 as is, null included, which matches what
                // ToSuyonggaInfo does.
                if (0 != StringUtil.Compare(suyonggaInfo.Block2Code, this.BlockCode2))
                {
                    result.Add(new SuyonggaChangeInfo(SuyonggaChangeType.수용가, $"블록2코드({suyonggaInfo.Block2Code} -> {this.BlockCode2})"));
                    suyonggaInfo.Block2Code = this.BlockCode2;
                }
            }
        }
        catch (Exception)
        {
        }

        // Entries appear in check order, from key and name through dates and codes to the block
        // codes, and all are typed 수용가.
        return result;
    }
    #endregion
    #region IsTaxSystemApplied
    /// <summary>
    /// 세무시스템 업데이트를 했는지 여부. 수용가정보 이관일자 > 계량기정보 변경일자
    /// </summary>
    /// <param name="suyonggaInfo">수용가정보</param>
    /// <param name="meterUnitInfo">계량기정보</param>
    /// <param name="useMeterSn">계량기 시리얼번호 비교 여부 (교체시 부하?)</param>
    /// <returns>true: 세무시스템이 입력한 정보. false: 계량기 시스템에서 입력했을 확률 높음</returns>
    public bool IsTaxSystemApplied(ref SuyonggaInfo suyonggaInfo, ref MeterUnitInfo meterUnitInfo, bool useMeterSn)
    {
        // srcAct and destAct are the StringUtil.StringMax results of each side's install and
        // replace dates. For eight-digit yyyyMMdd strings, string order matches day order.
        var srcAct = StringUtil.StringMax(this.MeterInsDt, this.MeterTransDt);
        // meterUnitInfo may be null. The null-conditional accesses then pass null values to
        // StringMax.
        var destAct = StringUtil.StringMax(meterUnitInfo?.MeterInsertDt, meterUnitInfo?.MeterTransDt);

        // useMeterSn adds a serial-number match on top of the date test. Without it, the date test
        // alone decides.
        if (useMeterSn)
        {
            // string.CompareTo ranks any string above null, so a non-blank srcAct passes when
            // destAct is null. Because of >= 0, equal dates also pass. A blank srcAct always
            // fails.
            if (!string.IsNullOrWhiteSpace(srcAct) && srcAct.CompareTo(destAct) >= 0 && this.MeterSn != null)
            {
                // Both serials are trimmed, and Equals is an exact, case-sensitive match. A null
                // meterUnitInfo or a null serial on that side makes Equals false, so the method
                // falls through to false.
                if (this.MeterSn.Trim().Equals(meterUnitInfo?.MeterSn?.Trim()))
                {
                    // Passing clears the record's update-skip flag in place and stamps the release
                    // time as a 14-digit yyyyMMddHHmmss string in local time.
                    suyonggaInfo.IsUpdSkip = false;
                    suyonggaInfo.UpdateSkipReleaseDt = DateTime.Now.ToString("yyyyMMddHHmmss");

                    return true;
                }
            }
        }
        else
        {
            // Same date test without the serial condition.
            if (!string.IsNullOrWhiteSpace(srcAct) && srcAct.CompareTo(destAct) >= 0)
            {
                // Same side effects as the serial path: the flag is cleared and the release time
                // is stamped.
                suyonggaInfo.IsUpdSkip = false;
                suyonggaInfo.UpdateSkipReleaseDt = DateTime.Now.ToString("yyyyMMddHHmmss");

                return true;
            }
        }

        // On this path neither IsUpdSkip nor UpdateSkipReleaseDt is touched, so any earlier skip
        // state stays as it was.
        return false;
    }
    #endregion
    #region CheckChanges
    /// <summary>
    /// 계량정보 변경점 확인
    /// </summary>
    public List<SuyonggaChangeInfo> CheckChanges(ref MeterUnitInfo meterUnitInfo)
    {
        // Same shape as the customer overload: the list is made before the try, a null record
        // returns an empty list, and an exception returns the entries gathered so far. Every entry
        // here is typed 계량기.
        var result = new List<SuyonggaChangeInfo>();

        try
        {
            if (meterUnitInfo != null)
            {
                // Each meter field is compared with StringUtil.Compare. A difference is logged as
                // old -> new before the overwrite, with null becoming an empty string. For
                // example, stored MeterSn X1 and row value X2 add 기물번호(X1 -> X2).
                if (0 != StringUtil.Compare(meterUnitInfo.UpJongCode, this.UpJong))
                {
                    result.Add(new SuyonggaChangeInfo(SuyonggaChangeType.계량기, $"업종코드({meterUnitInfo.UpJongCode} -> {this.UpJong})"));
                    meterUnitInfo.UpJongCode = this.UpJong ?? "";
                }
                if (0 != StringUtil.Compare(meterUnitInfo.JoJungCode, this.JojungCode))
                {
                    result.Add(new SuyonggaChangeInfo(SuyonggaChangeType.계량기, $"조정코드({meterUnitInfo.JoJungCode} -> {this.JojungCode})"));
                    meterUnitInfo.JoJungCode = this.JojungCode ?? "";
                }
                if (0 != StringUtil.Compare(meterUnitInfo.MeterGuCode, this.MetGuCode))
                {
                    result.Add(new SuyonggaChangeInfo(SuyonggaChangeType.계량기, $"구경({meterUnitInfo.MeterGuCode} -> {this.MetGuCode})"));
                    meterUnitInfo.MeterGuCode = this.MetGuCode ?? "";
                }

                if (0 != StringUtil.Compare(meterUnitInfo.MeterKind, this.MeterKind))
                {
                    result.Add(new SuyonggaChangeInfo(SuyonggaChangeType.계량기, $"종류({meterUnitInfo.MeterKind} -> {this.MeterKind})"));
                    meterUnitInfo.MeterKind = this.MeterKind ?? "";
                }
                if (0 != StringUtil.Compare(meterUnitInfo.MeterType, this.MeterType))
                {
                    result.Add(new SuyonggaChangeInfo(SuyonggaChangeType.계량기, $"타입({meterUnitInfo.MeterType} -> {this.MeterType})"));
                    meterUnitInfo.MeterType = this.MeterType ?? "";
                }
                if (0 != StringUtil.Compare(meterUnitInfo.MeterModelCode, this.MeterModel))
                {
                    result.Add(new SuyonggaChangeInfo(SuyonggaChangeType.계량기, $"계량기업체({meterUnitInfo.MeterModelCode} -> {this.MeterModel})"));
                    meterUnitInfo.MeterModelCode = this.MeterModel ?? "";
                }
                if (0 != StringUtil.Compare(meterUnitInfo.MeterSn, this.MeterSn))
                {
                    result.Add(new SuyonggaChangeInfo(SuyonggaChangeType.계량기, $"기물번호({meterUnitInfo.MeterSn} -> {this.MeterSn})"));
                    meterUnitInfo.MeterSn = this.MeterSn ?? "";
                }
                if (0 != StringUtil.Compare(meterUnitInfo.MeterInsertDt, this.MeterInsDt))
                {
                    result.Add(new SuyonggaChangeInfo(SuyonggaChangeType.계량기, $"설치일자({meterUnitInfo.MeterInsertDt} -> {this.MeterInsDt})"));
                    meterUnitInfo.MeterInsertDt = this.MeterInsDt ?? "";
                }
                if (0 != StringUtil.Compare(meterUnitInfo.MeterTransDt, this.MeterTransDt))
                {
                    result.Add(new SuyonggaChangeInfo(SuyonggaChangeType.계량기, $"교체일자({meterUnitInfo.MeterTransDt} -> {this.MeterTransDt})"));
                    meterUnitInfo.MeterTransDt = this.MeterTransDt ?? "";
                }
                if (0 != StringUtil.Compare(meterUnitInfo.MeterExpireDt, this.MeterExpireDt))
                {
                    result.Add(new SuyonggaChangeInfo(SuyonggaChangeType.계량기, $"만료일자({meterUnitInfo.MeterExpireDt} -> {this.MeterExpireDt})"));
                    meterUnitInfo.MeterExpireDt = this.MeterExpireDt ?? "";
                }
                // SealngSeCode is the only seal field compared. SealngNo, ThingNo, SujunNo and
                // BundleNo are set by ToMeterUnitInfo but never updated here.
                if (0 != StringUtil.Compare(meterUnitInfo.SealngSeCode, this.SealngSeCode))
                {
                    result.Add(new SuyonggaChangeInfo(SuyonggaChangeType.계량기, $"봉인유형({meterUnitInfo.SealngSeCode} -> {this.SealngSeCode})"));
                    meterUnitInfo.SealngSeCode = this.SealngSeCode ?? "";
                }
            }
        }
        catch (Exception)
        {
        }

        // Entries follow check order, from industry code to seal type.
        return result;
    }
    #endregion
    /// <summary>
    /// 시군구+수용가번호+수전번호 => ModSSPS_RM 에서 복합키가 된다.
    /// </summary>
    public string GetPkNumsKey()
    {
        // Joins SuyPk2, SuyPk3 and SuyPk4 with underscores, leaving out SuyPk1 and SuyPk5. For
        // example, 100, 20 and 3 give 100_20_3. A null part is interpolated as empty, so a null
        // SuyPk3 gives 100__3.
        return $"{this.SuyPk2}_{this.SuyPk3}_{this.SuyPk4}";
    }
    #endregion
}
#pragma warning restore 1591
