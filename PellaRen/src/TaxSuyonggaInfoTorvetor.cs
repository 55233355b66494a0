/*
 * Maps one row of the WTITAX_SUYONGGA_TORVETOR table, a customer and meter record taken from the
 * tax system, and brings it into the program's own SuyonggaInfo and MeterUnitInfo models. The row
 * can be turned into new model objects, with fields it lacks filled with zeros, empty strings and
 * the default system user and date. It can also be compared with existing objects: each differing
 * field is overwritten in place, and a SuyonggaChangeInfo entry records the old and new values.
 * IsTaxSystemApplied checks whether the row's meter dates, and optionally its serial number, have
 * caught up with a stored meter unit before clearing that customer's skip flag. GetPkNumsKey joins
 * the five key parts into one string key.
 */
using LanvoRix;
using EldaVio;
using FenteTro;
using Google.Protobuf;
using Grpc.Core;
using Grpc.Net.Client;
using Newtonsoft.Json;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Data.Common;
/// <summary>
/// 온라인 수용가 이전관리에 필요한 테이블 정보와 데이터를 가져옴
/// </summary>
#region 온라인 수용가 이전관리
namespace PellaRen
{
    #region 세무연동
    #region [Table - SMART_METERING.WTITAX_SUYONGGA_TORVETOR] 수용가접수 class TaxSuyonggaInfoTorvetor
    /// <summary>
    /// [Table - SMART_METERING.WTITAX_SUYONGGA_TORVETOR] 수용가접수 class <br />
    /// 수용가접수
    /// </summary>
    [Table("WTITAX_SUYONGGA_TORVETOR")]
    public class TaxSuyonggaInfoTorvetor : BaseDmlInsert
    {
        /// <summary> SUY_PK_1 </summary>
        [Column("SUY_PK_1")]
        public string? SuyPk1 { get; set; }

        /// <summary> SUY_PK_2 </summary>
        [Column("SUY_PK_2")]
        public string? SuyPk2 { get; set; }

        /// <summary> SUY_PK_3 </summary>
        [Column("SUY_PK_3")]
        public string? SuyPk3 { get; set; }

        /// <summary> SUY_PK_4 </summary>
        [Column("SUY_PK_4")]
        public string? SuyPk4 { get; set; }

        /// <summary> SUY_PK_5 </summary>
        [Column("SUY_PK_5")]
        public string? SuyPk5 { get; set; }

        /// <summary> SI_GUN </summary>
        [Column("SI_GUN")]
        public string? SiGun { get; set; }

        /// <summary> DONGCD </summary>
        [Column("DONGCD")]
        public string? DongCd { get; set; }

        /// <summary> BLKCD1 </summary>
        [Column("BLKCD1")]
        public string? BlkCd1 { get; set; }

        /// <summary> BLKCD2 </summary>
        [Column("BLKCD2")]
        public string? BlkCd2 { get; set; }

        /// <summary> BLOCK_CODE </summary>
        [Column("BLOCK_CODE")]
        public string? BlockCode { get; set; }

        /// <summary> BUNCD </summary>
        [Column("BUNCD")]
        public string? BunCd { get; set; }

        /// <summary> SUY_NO </summary>
        [Column("SUY_NO")]
        public string? SuyNo { get; set; }

        /// <summary> FSUYNO </summary>
        [Column("FSUYNO")]
        public string? FSuyNo { get; set; }

        /// <summary> SUY_NM </summary>
        [Column("SUY_NM")]
        public string? SuyName { get; set; }

        /// <summary> SUY_ADDR1 </summary>
        [Column("SUY_ADDR1")]
        public string? SuyAddr1 { get; set; }

        /// <summary> SUY_ADDR2 </summary>
        [Column("SUY_ADDR2")]
        public string? SuyAddr2 { get; set; }

        /// <summary> SUY_TEL_NO </summary>
        [Column("SUY_TEL_NO")]
        public string? SuyTelNo { get; set; }

        /// <summary> UPJONG </summary>
        [Column("UPJONG")]
        public string? UpJong { get; set; }

        /// <summary> JOJUNG </summary>
        [Column("JOJUNG")]
        public string? JoJung { get; set; }

        /// <summary> GAGUSU </summary>
        [Column("GAGUSU")]
        public int Gagusu { get; set; }

        /// <summary> METER_GU_CD </summary>
        [Column("METER_GU_CD")]
        public string? MeterGuCd { get; set; }

        /// <summary> METER_KIND </summary>
        [Column("METER_KIND")]
        public string? MeterKind { get; set; }

        /// <summary> METER_TYPE </summary>
        [Column("METER_TYPE")]
        public string? MeterType { get; set; }

        /// <summary> METER_SERIAL_NO </summary>
        [Column("METER_SERIAL_NO")]
        public string? MeterSerialNo { get; set; }

        /// <summary> METER_INS_DATE </summary>
        [Column("METER_INS_DATE")]
        public string? MeterInsDt { get; set; }

        /// <summary> METER_TRANS_DATE </summary>
        [Column("METER_TRANS_DATE")]
        public string? MeterTransDt { get; set; }

        /// <summary> METER_EXPIRE_DATE </summary>
        [Column("METER_EXPIRE_DATE")]
        public string? MeterExpireDt { get; set; }

        /// <summary> METER_MAN </summary>
        [Column("METER_MAN")]
        public string? MeterMan { get; set; }

        /// <summary> NABGI_IL </summary>
        [Column("NABGI_IL")]
        public string? NabGiIl { get; set; }

        /// <summary> GUMCHIM_IL </summary>
        [Column("GUMCHIM_IL")]
        public string? GumChimIl { get; set; }

        /// <summary> GUMCHIM_JUGI </summary>
        [Column("GUMCHIM_JUGI")]
        public int GumChimJuGi { get; set; }

        /// <summary> GUMCHIM_ODDEVEN </summary>
        [Column("GUMCHIM_ODDEVEN")]
        public int GumChimOddEven { get; set; }

        /// <summary> MEMO1 </summary>
        [Column("MEMO1")]
        public string? Memo1 { get; set; }

        /// <summary> MEMO2 </summary>
        [Column("MEMO2")]
        public string? Memo2 { get; set; }

        /// <summary>
        /// SuyonggaInfo로 변환
        /// </summary>
        public SuyonggaInfo ToSuyonggaInfo(string suyPkMain, string suyPkRm)
            => new SuyonggaInfo
            {
                SuyPkMain = suyPkMain,
                SuyPkRm = suyPkRm,
                EmdLocGovId = 0,
                BEmdLocGovId = 0,
                EmdCode = (SiGun ?? "") + (DongCd ?? ""),
                BEmdCode = "",
                BlockId = 0,
                Block1Code = BlkCd1 ?? "",
                Block2Code = BlkCd2 ?? null,
                BunGu = BunCd ?? "",
                SuyPk1 = SuyPk1,
                SuyPk2 = SuyPk2,
                SuyPk3 = SuyPk3,
                SuyPk4 = SuyPk4,
                SuyPk5 = SuyPk5,
                SuyPkFull = FSuyNo,
                SuyNoCommon = FSuyNo,
                SuyName = SuyName,
                SuySangHo = "",
                SuyAddr1 = SuyAddr1,
                SuyAddr2 = SuyAddr2,
                SuyAddrDetail = "",
                SearchedBlockId = 0,
                SuyTelNo = SuyTelNo ?? "",
                SuyPhoneNo = "",
                Gagusu = Gagusu,
                MeterManId = 0,
                MeterManCode = MeterMan,
                RmUnitInsertDt = "",
                RmUnitTransDt = "",
                RecentMaintenanceKey = "",
                RecentRmJobKey = "",
                RecentMeterJobKey = "",
                MeterUnitKey = "",
                RmUnitKey = "",
                Note = Memo2,
                NabGiIl = NabGiIl,
                GumChimIl = GumChimIl,
                GumChimJuGi = GumChimJuGi,
                GumChimOddEven = GumChimOddEven,
                RegisterDt = ConstCommunicationSM.DefaultDbDate,
                RegisterUser = "system(default)",
                LastUpdateDt = ConstCommunicationSM.DefaultDbDate,
                LastUpdateUser = "system(default)",
            };

        /// <summary>
        /// MeterUnitInfo로 변환
        /// </summary>
        public MeterUnitInfo ToMeterUnitInfo(string meterUnitKey)
            => new MeterUnitInfo
            {
                MeterUnitId = 0,
                MeterUnitKey = meterUnitKey,
                UpJongCode = UpJong ?? "",
                MeterGuNo = 0,
                MeterGuCode = MeterGuCd ?? "",
                MeterGuBigType = default(MeterGuBigType),
                JoJungCode = JoJung ?? "",
                MeterInsertDt = MeterInsDt ?? "",
                MeterTransDt = MeterTransDt ?? "",
                MeterExpireDt = MeterExpireDt ?? "",
                MeterKind = MeterKind ?? "",
                MeterType = MeterType ?? "",
                ModelId = 0,
                MeterModelCode = "",
                MeterSn = MeterSerialNo ?? "",
                MeterDesc = "",
                OriginGisX = 0,
                OriginGisY = 0,
                GisX = 0,
                GisY = 0,
                OriginMeterAddr1 = "",
                OriginMeterAddr2 = "",
                MeterAddr1 = "",
                MeterAddr2 = "",
                ThingNo = null,
                SuJunNo = null,
                SealngSeCode = null,
                SealngNo = null,
                BundleNo = null,
                RecentMaintenanceKey = "",
                RecentMeterJobKey = "",
                Note = "",
                RegisterDt = ConstCommunicationSM.DefaultDbDate,
                RegisterUser = "system(default)",
                LastUpdateDt = ConstCommunicationSM.DefaultDbDate,
                LastUpdateUser = "system(default)",
            };


        /// <summary>
        /// 기존 수용가 정보에 수도시스템에 반영된 수용가 정보가 변경되었는지 판단 및 불일치시 기존 수용가 정보를 수도수용가 기준으로 갱신함
        /// </summary>
        public List<SuyonggaChangeInfo> CheckChanges(ref SuyonggaInfo suyonggaInfo)
        {
            // Starts empty and is returned as is when suyonggaInfo is null, so callers get an
            // empty list rather than null.
            List<SuyonggaChangeInfo> result = new();

            // Any exception ends the comparisons early and is swallowed. Entries already added and
            // fields already overwritten before the throw stay in place, so the result can be
            // partial.
            try
            {
                // suyonggaInfo is passed by ref, and each check below writes the row's value
                // straight onto that object. The caller's instance therefore holds the updated
                // fields after the call.
                if (suyonggaInfo != null)
                {
                    // Each line follows the same pattern: compare with StringUtil.Compare, log
                    // "label(old -> new)" and overwrite. Most string targets get ?? "", so a null
                    // in the row is stored as an empty string.
                    if (StringUtil.Compare(suyonggaInfo.SuyPkFull, FSuyNo) != 0) { result.Add(new(SuyonggaChangeType.수용가, $"수용가관리번호({suyonggaInfo.SuyPkFull} -> {FSuyNo})")); suyonggaInfo.SuyPkFull = FSuyNo ?? ""; }
                    if (StringUtil.Compare(suyonggaInfo.SuyName, SuyName) != 0) { result.Add(new(SuyonggaChangeType.수용가, $"수용가명({suyonggaInfo.SuyName} -> {SuyName})")); suyonggaInfo.SuyName = SuyName ?? ""; }
                    if (StringUtil.Compare(suyonggaInfo.SuyAddr1, SuyAddr1) != 0) { result.Add(new(SuyonggaChangeType.수용가, $"수용가주소1({suyonggaInfo.SuyAddr1} -> {SuyAddr1})")); suyonggaInfo.SuyAddr1 = SuyAddr1 ?? ""; }
                    if (StringUtil.Compare(suyonggaInfo.SuyAddr2, SuyAddr2) != 0) { result.Add(new(SuyonggaChangeType.수용가, $"수용가주소2({suyonggaInfo.SuyAddr2} -> {SuyAddr2})")); suyonggaInfo.SuyAddr2 = SuyAddr2 ?? ""; }
                    // Of the five key parts, only SuyPk1, SuyPk2 and SuyPk4 are checked here.
                    // SuyPk3 and SuyPk5 are never compared or overwritten by this method.
                    if (StringUtil.Compare(suyonggaInfo.SuyPk1, SuyPk1) != 0) { result.Add(new(SuyonggaChangeType.수용가, $"시군구코드({suyonggaInfo.SuyPk1} -> {SuyPk1})")); suyonggaInfo.SuyPk1 = SuyPk1 ?? ""; }
                    if (StringUtil.Compare(suyonggaInfo.SuyPk2, SuyPk2) != 0) { result.Add(new(SuyonggaChangeType.수용가, $"수용가번호({suyonggaInfo.SuyPk2} -> {SuyPk2})")); suyonggaInfo.SuyPk2 = SuyPk2 ?? ""; }
                    if (StringUtil.Compare(suyonggaInfo.SuyPk4, SuyPk4) != 0) { result.Add(new(SuyonggaChangeType.수용가, $"자원구분({suyonggaInfo.SuyPk4} -> {SuyPk4})")); suyonggaInfo.SuyPk4 = SuyPk4 ?? ""; }
                    // Household count is an int on both sides, so a plain != is used. For example,
                    // 3 stored against 4 in the row gives the entry "가구수(3 -> 4)" and sets the
                    // value to 4.
                    if (suyonggaInfo.Gagusu != Gagusu) { result.Add(new(SuyonggaChangeType.수용가, $"가구수({suyonggaInfo.Gagusu} -> {Gagusu})")); suyonggaInfo.Gagusu = Gagusu; }
                    if (StringUtil.Compare(suyonggaInfo.MeterManCode, MeterMan) != 0) { result.Add(new(SuyonggaChangeType.수용가, $"검침원({suyonggaInfo.MeterManCode} -> {MeterMan})")); suyonggaInfo.MeterManCode = MeterMan ?? ""; }
                    // Unlike most fields here, NabGiIl and GumChimIl are copied without ?? "". A
                    // null in the row becomes null on the target.
                    if (StringUtil.Compare(suyonggaInfo.NabGiIl, NabGiIl) != 0) { result.Add(new(SuyonggaChangeType.수용가, $"납기일({suyonggaInfo.NabGiIl} -> {NabGiIl})")); suyonggaInfo.NabGiIl = NabGiIl; }
                    if (StringUtil.Compare(suyonggaInfo.GumChimIl, GumChimIl) != 0) { result.Add(new(SuyonggaChangeType.수용가, $"검침일({suyonggaInfo.GumChimIl} -> {GumChimIl})")); suyonggaInfo.GumChimIl = GumChimIl; }
                    // GumChimOddEven is not compared, so an existing object keeps its own value
                    // even when the row's value differs.
                    if (suyonggaInfo.GumChimJuGi != GumChimJuGi) { result.Add(new(SuyonggaChangeType.수용가, $"검침주기({suyonggaInfo.GumChimJuGi} -> {GumChimJuGi})")); suyonggaInfo.GumChimJuGi = GumChimJuGi; }
                    // The row's DongCd alone is compared with the stored EmdCode. When they
                    // differ, the code is replaced and the else branch below is skipped.
                    if (StringUtil.Compare(suyonggaInfo.EmdCode, DongCd) != 0) { result.Add(new(SuyonggaChangeType.수용가, $"행정동코드({suyonggaInfo.EmdCode} -> {DongCd})")); suyonggaInfo.EmdCode = DongCd ?? ""; }
                    // 행정동 코드는 일치하나 위치가 다른 행정동에 등록되어 있는 문제 해결 - 별도 처리
                    else if (!string.IsNullOrWhiteSpace(suyonggaInfo.EmdCode) && suyonggaInfo.EmdLocGovId == 0)
                    {
                        // Adds a marker entry without changing any field. It applies when the code
                        // already matches and is non-blank but EmdLocGovId is still 0, so a caller
                        // can tell from the list that the dong ID must be looked up again.
                        result.Add(new(SuyonggaChangeType.수용가, "행정동ID SEEK"));
                    }
                    // The block checks run whatever happened with the dong code, because the chain
                    // above ends at its else branch.
                    if (StringUtil.Compare(suyonggaInfo.Block1Code, BlkCd1) != 0) { result.Add(new(SuyonggaChangeType.수용가, $"블록1코드({suyonggaInfo.Block1Code} -> {BlkCd1})")); suyonggaInfo.Block1Code = BlkCd1 ?? ""; }
                    // Block2Code is assigned as is, like the date fields, so a null BlkCd2 leaves
                    // Block2Code null.
                    if (StringUtil.Compare(suyonggaInfo.Block2Code, BlkCd2) != 0) { result.Add(new(SuyonggaChangeType.수용가, $"블록2코드({suyonggaInfo.Block2Code} -> {BlkCd2})")); suyonggaInfo.Block2Code = BlkCd2; }
                    // Memo2 is the row field compared with Note, matching ToSuyonggaInfo, which
                    // also puts Memo2 into Note.
                    if (StringUtil.Compare(suyonggaInfo.Note, Memo2) != 0) { result.Add(new(SuyonggaChangeType.수용가, $"계량기위치({suyonggaInfo.Note} -> {Memo2})")); suyonggaInfo.Note = Memo2 ?? ""; }
                    if (StringUtil.Compare(suyonggaInfo.SuyTelNo, SuyTelNo) != 0) { result.Add(new(SuyonggaChangeType.수용가, $"전화번호({suyonggaInfo.SuyTelNo} -> {SuyTelNo})")); suyonggaInfo.SuyTelNo = SuyTelNo ?? ""; }
                }
            }
            catch (Exception)
            {
            }

            // The entries appear in the list in the order the checks are written above.
            return result;
        }

        /// <summary>
        /// 회계시스템에서 계량기변경작업(설치, 교체)이 반영되어 적용된지 확인
        /// </summary>
        public bool IsTaxSystemApplied(ref SuyonggaInfo suyonggaInfo, ref MeterUnitInfo meterUnitInfo, bool useMeterSn)
        {
            // Picks between the row's install and transfer dates with StringUtil.StringMax, so
            // whichever is chosen is the date tested below.
            string mtInfoMaxDt = StringUtil.StringMax(MeterInsDt, MeterTransDt);
            // Reads the stored unit's dates with ?. so that a null meterUnitInfo does not throw
            // here.
            string mtUnitMaxDt = StringUtil.StringMax(meterUnitInfo?.MeterInsertDt, meterUnitInfo?.MeterTransDt);
            // With useMeterSn the match must also agree on serial number. Without it, the date
            // test alone decides.
            if (useMeterSn)
            {
                // string.Compare orders a null as less than any string, so a non-blank row date
                // passes against a null unit date. Dates compare as text: "20230105" vs "20221231"
                // is >= 0 only because both use the same fixed-width digit format.
                if (!string.IsNullOrWhiteSpace(mtInfoMaxDt) &&
                    string.Compare(mtInfoMaxDt, mtUnitMaxDt) >= 0 &&
                    MeterSerialNo != null &&
                    (MeterSerialNo.Trim()?.Equals(meterUnitInfo?.MeterSn?.Trim()) ?? false))
                {
                    // Runs only on success. It clears the skip flag on the passed customer object
                    // so the caller sees the release.
                    suyonggaInfo.IsUpdSkip = false;
                    // Stamps the release time as a 14-digit local-time string in yyyyMMddHHmmss
                    // form.
                    suyonggaInfo.UpdateSkipReleaseDt = DateTime.Now.ToString("yyyyMMddHHmmss");
                    // The serial test trims both sides and compares with ordinal, case-sensitive
                    // Equals. A null unit or unit serial makes the ?? false branch fail the test.
                    return true;
                }
            }
            else
            {
                // Same date test as above, without the serial number.
                if (!string.IsNullOrWhiteSpace(mtInfoMaxDt) &&
                    string.Compare(mtInfoMaxDt, mtUnitMaxDt) >= 0)
                {
                    suyonggaInfo.IsUpdSkip = false;
                    suyonggaInfo.UpdateSkipReleaseDt = DateTime.Now.ToString("yyyyMMddHHmmss");
                    // Here too, the customer object is modified only when true is returned.
                    return true;
                }
            }
            // On false, suyonggaInfo is left untouched.
            return false;
        }

        /// <summary>
        /// MeterUnitInfo와 수용가 정보를 비교하여 변경내역을 반환하고 MeterUnitInfo를 갱신함
        /// </summary>
        public List<SuyonggaChangeInfo> CheckChanges(ref MeterUnitInfo meterUnitInfo)
        {
            // Empty when meterUnitInfo is null or when the first check throws.
            List<SuyonggaChangeInfo> result = new();

            // Exceptions are swallowed here as in the customer overload, with the same
            // partial-result effect.
            try
            {
                // Compares only the meter fields that come from the row. Keys, IDs, GIS
                // coordinates and addresses on the unit are never touched.
                if (meterUnitInfo != null)
                {
                    // Meter fields are tagged SuyonggaChangeType.계량기 so that callers can tell
                    // them from customer-field changes, which carry 수용가.
                    if (StringUtil.Compare(meterUnitInfo.UpJongCode, UpJong) != 0) { result.Add(new(SuyonggaChangeType.계량기, $"업종코드({meterUnitInfo.UpJongCode} -> {UpJong})")); meterUnitInfo.UpJongCode = UpJong ?? ""; }
                    // Each meter field with a null in the row is stored as an empty string on the
                    // unit.
                    if (StringUtil.Compare(meterUnitInfo.JoJungCode, JoJung) != 0) { result.Add(new(SuyonggaChangeType.계량기, $"조정코드({meterUnitInfo.JoJungCode} -> {JoJung})")); meterUnitInfo.JoJungCode = JoJung ?? ""; }
                    if (StringUtil.Compare(meterUnitInfo.MeterGuCode, MeterGuCd) != 0) { result.Add(new(SuyonggaChangeType.계량기, $"구경({meterUnitInfo.MeterGuCode} -> {MeterGuCd})")); meterUnitInfo.MeterGuCode = MeterGuCd ?? ""; }
                    if (StringUtil.Compare(meterUnitInfo.MeterKind, MeterKind) != 0) { result.Add(new(SuyonggaChangeType.계량기, $"종류({meterUnitInfo.MeterKind} -> {MeterKind})")); meterUnitInfo.MeterKind = MeterKind ?? ""; }
                    if (StringUtil.Compare(meterUnitInfo.MeterType, MeterType) != 0) { result.Add(new(SuyonggaChangeType.계량기, $"타입({meterUnitInfo.MeterType} -> {MeterType})")); meterUnitInfo.MeterType = MeterType ?? ""; }
                    // Exact StringUtil.Compare on the serial, with no trimming. By contrast, the
                    // serial test in IsTaxSystemApplied trims both sides first.
                    if (StringUtil.Compare(meterUnitInfo.MeterSn, MeterSerialNo) != 0) { result.Add(new(SuyonggaChangeType.계량기, $"기물번호({meterUnitInfo.MeterSn} -> {MeterSerialNo})")); meterUnitInfo.MeterSn = MeterSerialNo ?? ""; }
                    // Once the install and transfer dates are overwritten here, a later
                    // IsTaxSystemApplied call on the same unit sees equal dates and the date test
                    // passes. The order in which these two methods are called therefore changes
                    // the outcome.
                    if (StringUtil.Compare(meterUnitInfo.MeterInsertDt, MeterInsDt) != 0) { result.Add(new(SuyonggaChangeType.계량기, $"설치일자({meterUnitInfo.MeterInsertDt} -> {MeterInsDt})")); meterUnitInfo.MeterInsertDt = MeterInsDt ?? ""; }
                    if (StringUtil.Compare(meterUnitInfo.MeterTransDt, MeterTransDt) != 0) { result.Add(new(SuyonggaChangeType.계량기, $"교체일자({meterUnitInfo.MeterTransDt} -> {MeterTransDt})")); meterUnitInfo.MeterTransDt = MeterTransDt ?? ""; }
                    // Expire date is logged and overwritten, but IsTaxSystemApplied never reads
                    // it.
                    if (StringUtil.Compare(meterUnitInfo.MeterExpireDt, MeterExpireDt) != 0) { result.Add(new(SuyonggaChangeType.계량기, $"만료일자({meterUnitInfo.MeterExpireDt} -> {MeterExpireDt})")); meterUnitInfo.MeterExpireDt = MeterExpireDt ?? ""; }
                }
            }
            catch (Exception)
            {
            }

            // Entries are tagged 계량기, so callers can merge them with the customer list and still
            // separate the two kinds.
            return result;
        }
        #endregion

        #region 신규정보 키생성 메서드
        /// <summary>
        /// GetPkNumsKey
        /// </summary>
        public string GetPkNumsKey()
        {
            // Null parts become empty in the interpolation. For example, SuyPk1 "11" and SuyPk2
            // "0042" with the rest null give "11_0042___", so the key always has four underscores.
            return $"{SuyPk1}_{SuyPk2}_{SuyPk3}_{SuyPk4}_{SuyPk5}";
        }
        #endregion

        #endregion
    }
}
#endregion
