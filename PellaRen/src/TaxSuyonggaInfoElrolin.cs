/*
 * Maps one row of the WTITAX_SUYONGGA_ELROLIN table onto the program's SuyonggaInfo and
 * MeterUnitInfo records, either by building fresh ones or by reconciling existing ones.
 * ToSuyonggaInfo and ToMeterUnitInfo create new records with zero ids, empty strings and default
 * audit values. The two CheckChanges overloads compare fields one by one, overwrite each differing
 * field on the passed record with this row's value, and return text entries describing each
 * change. IsTaxSystemApplied uses the meter dates, and optionally the meter serial number, to
 * decide whether this row is at least as recent as the stored meter data; if it is, it clears the
 * record's skip flag. ModelCodeDic must be assigned before the meter CheckChanges if model codes
 * are to be refreshed.
 */
using System;
using System.Collections.Generic;
using LanvoRix;
using EldaVio;

namespace PellaRen
{
    /// <summary>
    /// 안성 수용가 정보
    /// </summary>
    [Table("WTITAX_SUYONGGA_ELROLIN")]
    public class TaxSuyonggaInfoElrolin : BaseDmlInsert
    {
        /// <summary>1자리</summary>
        [Column("SUY_PK_1")]
        public string SuyPk1 { get; set; }
        /// <summary>3자리</summary>
        [Column("SUY_PK_2")]
        public string SuyPk2 { get; set; }
        /// <summary>2자리</summary>
        [Column("SUY_PK_3")]
        public string SuyPk3 { get; set; }
        /// <summary>3자리</summary>
        [Column("SUY_PK_4")]
        public string SuyPk4 { get; set; }
        /// <summary>3자리</summary>
        [Column("SUY_PK_5")]
        public string SuyPk5 { get; set; }
        /// <summary>시군</summary>
        [Column("SI_GUN")]
        public string SiGun { get; set; }
        /// <summary>수용가번호</summary>
        [Column("SUY_NO")]
        public string SuyNo { get; set; }
        /// <summary>수용가명</summary>
        [Column("SUY_NM")]
        public string SuyName { get; set; }
        /// <summary>수용가주소1</summary>
        [Column("SUY_ADDR1")]
        public string SuyAddr1 { get; set; }
        /// <summary>수용가주소2</summary>
        [Column("SUY_ADDR2")]
        public string SuyAddr2 { get; set; }
        /// <summary>업종</summary>
        [Column("UPJONG")]
        public string UpJong { get; set; }
        /// <summary>조정</summary>
        [Column("JOJUNG")]
        public string JoJung { get; set; }
        /// <summary>가구수</summary>
        [Column("GAGUSU")]
        public int Gagusu { get; set; }
        /// <summary>구경코드</summary>
        [Column("METER_GU_CD")]
        public string MeterGuCd { get; set; }
        /// <summary>종류</summary>
        [Column("METER_KIND")]
        public string MeterKind { get; set; }
        /// <summary>타입</summary>
        [Column("METER_TYPE")]
        public string MeterType { get; set; }
        /// <summary>교체사유</summary>
        [Column("REPLACE_REASON")]
        public string ReplaceReason { get; set; }
        /// <summary>기물번호</summary>
        [Column("METER_SERIAL_NO")]
        public string MeterSerialNo { get; set; }
        /// <summary>설치일자</summary>
        [Column("METER_INS_DATE")]
        public string MeterInsDt { get; set; }
        /// <summary>교체일자</summary>
        [Column("METER_TRANS_DATE")]
        public string MeterTransDt { get; set; }
        /// <summary>검침자코드</summary>
        [Column("METER_MAN")]
        public string MeterMan { get; set; }
        /// <summary>행정동</summary>
        [Column("EMD_CODE")]
        public string EmdCode { get; set; }
        /// <summary>법정동</summary>
        [Column("B_EMD_CODE")]
        public string BEmdCode { get; set; }
        /// <summary>블록1</summary>
        [Column("BLOCK1_CODE")]
        public string Block1Code { get; set; }
        /// <summary>AMR</summary>
        [Column("IS_AMR")]
        public string IsAmr { get; set; }
        /// <summary>전화번호</summary>
        [Column("TEL_NO")]
        public string TelNo { get; set; }
        /// <summary>휴대폰번호</summary>
        [Column("PHONE_NO")]
        public string PhoneNo { get; set; }

        /// <summary>
        /// 수용가정보 전환
        /// </summary>
        /// <param name="suyPkMain"></param>
        /// <param name="suyPkRm"></param>
        /// <returns></returns>
        public SuyonggaInfo ToSuyonggaInfo(string suyPkMain, string suyPkRm)
        {
            // Every id (location, block, meter man) starts at 0, and SuyNo fills both SuyPkFull
            // and SuyNoCommon. A null TelNo or PhoneNo becomes "", and the read day defaults to
            // "01". Both audit dates use ConstCommunicationSM.DefaultDbDate, with the user
            // "system(default)". Because EmdLocGovId is 0, a later CheckChanges on this record
            // adds the EMD seek entry whenever EmdCode is non-blank.
            var result = new SuyonggaInfo
            {
                SuyPkMain = suyPkMain,
                SuyPkRm = suyPkRm,
                EmdLocGovId = 0,
                BEmdLocGovId = 0,
                EmdCode = this.EmdCode,
                BEmdCode = this.BEmdCode,
                BlockId = 0,
                Block1Code = this.Block1Code,
                Block2Code = null,
                BunGu = "",
                SuyPk1 = this.SuyPk1,
                SuyPk2 = this.SuyPk2,
                SuyPk3 = this.SuyPk3,
                SuyPk4 = this.SuyPk4,
                SuyPk5 = this.SuyPk5,
                SuyPkFull = this.SuyNo,
                SuyNoCommon = this.SuyNo,
                SuyName = this.SuyName,
                SuySangHo = "",
                SuyAddr1 = this.SuyAddr1,
                SuyAddr2 = this.SuyAddr2,
                SuyAddrDetail = "",
                SearchedBlockId = 0,
                SuyTelNo = this.TelNo ?? "",
                SuyPhoneNo = this.PhoneNo ?? "",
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
                GumChimIl = "01",
                GumChimJuGi = 0,
                RegisterDt = ConstCommunicationSM.DefaultDbDate,
                RegisterUser = "system(default)",
                LastUpdateDt = ConstCommunicationSM.DefaultDbDate,
                LastUpdateUser = "system(default)",
            };

            // The caller supplies the two keys, since this row holds no value for SuyPkMain or
            // SuyPkRm.
            return result;
        }

        /// <summary>
        /// 검침부위 정보 전환
        /// </summary>
        /// <param name="meterUnitKey"></param>
        /// <returns></returns>
        public MeterUnitInfo ToMeterUnitInfo(string meterUnitKey)
        {
            // Each column marked NOT NULL gets "" in place of a null source value. GIS coordinates
            // are zero and optional numbers are null. ModelCodeDic is not consulted here, so
            // MeterModelCode starts empty.
            var result = new MeterUnitInfo
            {
                MeterUnitId = 0,
                MeterUnitKey = meterUnitKey,
                UpJongCode = this.UpJong ?? "", // NOT NULL
                MeterGuNo = 0,
                MeterGuCode = this.MeterGuCd ?? "", // NOT NULL
                MeterGuBigType = MeterGuBigType.전체,
                JoJungCode = this.JoJung ?? "", // NOT NULL
                MeterInsertDt = this.MeterInsDt ?? "", // NOT NULL
                MeterTransDt = this.MeterTransDt ?? "", // NOT NULL
                MeterExpireDt = "",
                MeterKind = this.MeterKind ?? "", // NOT NULL
                MeterType = this.MeterType ?? "", // NOT NULL
                ModelId = 0,
                MeterModelCode = "", // NOT NULL
                MeterSn = this.MeterSerialNo ?? "", // NOT NULL
                MeterDesc = "",
                OriginGisX = 0.0,
                OriginGisY = 0.0,
                GisX = 0.0,
                GisY = 0.0,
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

            // MeterKind already holds this row's kind, so a non-null kind produces no kind
            // difference in a later meter CheckChanges against this same row, and the model code
            // is not filled there.
            return result;
        }

        /// <summary>
        /// 업데이트 건너뜀 검사
        /// </summary>
        /// <param name="suyonggaInfo"></param>
        /// <param name="meterUnitInfo"></param>
        /// <param name="useMeterSn">메터 일련번호 사용체크</param>
        /// <returns></returns>
        public bool IsTaxSystemApplied(ref SuyonggaInfo suyonggaInfo, ref MeterUnitInfo meterUnitInfo, bool useMeterSn)
        {
            // Combines this row's install and replacement dates into one value that is compared
            // against the stored record's value below.
            string taxMeterTime = StringUtil.StringMax(this.MeterInsDt, this.MeterTransDt);
            // The null-conditional access passes nulls to StringMax when meterUnitInfo is null,
            // instead of throwing.
            string suyonggaMeterTime = StringUtil.StringMax(meterUnitInfo?.MeterInsertDt, meterUnitInfo?.MeterTransDt);

            // The two branches share the date test, and only the first also requires a matching
            // serial number. string.Compare orders text, so the dates rank by time only when both
            // sides use the same fixed-width digit format. A null stored time sorts below any
            // string, so the test passes.
            if (useMeterSn)
            {
                // 계량기 일련번호 체크 시
                if (!string.IsNullOrWhiteSpace(taxMeterTime)
                    && string.Compare(taxMeterTime, suyonggaMeterTime) >= 0
                    && this.MeterSerialNo != null)
                {
                    // Surrounding spaces are ignored on both sides. If meterUnitInfo or its
                    // MeterSn is null, Equals receives null and returns false, so the method falls
                    // through to return false.
                    if (this.MeterSerialNo.Trim().Equals(meterUnitInfo?.MeterSn?.Trim())) 
                    {
                        // Clearing the skip flag lets later updates reach this record again.
                        suyonggaInfo.IsUpdSkip = false;
                        // The release time is stored as a 14-digit local-time string, so it sorts
                        // like the other date strings.
                        suyonggaInfo.UpdateSkipReleaseDt = DateTime.Now.ToString("yyyyMMddHHmmss");
                        // meterUnitInfo is read but never changed, even though it is passed by
                        // ref.
                        return true;
                    }
                }
            }
            else
            {
                // 계량기 일련번호 체크 무시
                if (!string.IsNullOrWhiteSpace(taxMeterTime) 
                    && string.Compare(taxMeterTime, suyonggaMeterTime) >= 0)
                {
                    // Same outcome as the serial-number branch, but it rests on the date
                    // comparison alone.
                    suyonggaInfo.IsUpdSkip = false;
                    suyonggaInfo.UpdateSkipReleaseDt = DateTime.Now.ToString("yyyyMMddHHmmss");
                    return true;
                }
            }
                
            // Reached when the row is blank-dated or older than the stored meter time, or when the
            // serial check fails; neither record is changed.
            return false;
        }

        /// <summary>
        /// 수용가 비교
        /// </summary>
        /// <param name="suyonggaInfo"></param>
        /// <returns></returns>
        public List<SuyonggaChangeInfo> CheckChanges(ref SuyonggaInfo suyonggaInfo)
        {
            // One entry is added for each differing field, so an empty list means nothing was
            // changed.
            List<SuyonggaChangeInfo> result = new List<SuyonggaChangeInfo>();

            // Any exception stops the comparison early. The entries added so far are still
            // returned, and field writes already made stay on suyonggaInfo.
            try
            {
                // A null record yields an empty list rather than an exception.
                if (suyonggaInfo != null)
                {
                    // The field is compared with SuyNo, the same value ToSuyonggaInfo copied into
                    // SuyPkFull. The entry text records the old and new values before the
                    // overwrite.
                    if (StringUtil.Compare(suyonggaInfo.SuyPkFull, this.SuyNo) != 0)
                    {
                        result.Add(new SuyonggaChangeInfo(SuyonggaChangeType.수용가, $"수용가관리번호({suyonggaInfo.SuyPkFull} -> {this.SuyNo})"));
                        // A null source value is stored as "", keeping the field non-null for the
                        // following comparisons and for storage.
                        suyonggaInfo.SuyPkFull = this.SuyNo ?? "";
                    }
                    if (StringUtil.Compare(suyonggaInfo.SuyName, this.SuyName) != 0)
                    {
                        result.Add(new SuyonggaChangeInfo(SuyonggaChangeType.수용가, $"수용가명({suyonggaInfo.SuyName} -> {this.SuyName})"));
                        suyonggaInfo.SuyName = this.SuyName ?? "";
                    }
                    if (StringUtil.Compare(suyonggaInfo.SuyAddr1, this.SuyAddr1) != 0)
                    {
                        result.Add(new SuyonggaChangeInfo(SuyonggaChangeType.수용가, $"수용가주소1({suyonggaInfo.SuyAddr1} -> {this.SuyAddr1})"));
                        suyonggaInfo.SuyAddr1 = this.SuyAddr1 ?? "";
                    }
                    if (StringUtil.Compare(suyonggaInfo.SuyAddr2, this.SuyAddr2) != 0)
                    {
                        result.Add(new SuyonggaChangeInfo(SuyonggaChangeType.수용가, $"수용가주소2({suyonggaInfo.SuyAddr2} -> {this.SuyAddr2})"));
                        suyonggaInfo.SuyAddr2 = this.SuyAddr2 ?? "";
                    }
                    // The else branch runs only when the codes match, so a changed code and the
                    // seek entry never appear together.
                    if (StringUtil.Compare(suyonggaInfo.EmdCode, this.EmdCode) != 0)
                    {
                        result.Add(new SuyonggaChangeInfo(SuyonggaChangeType.수용가, $"행정동코드({suyonggaInfo.EmdCode} -> {this.EmdCode})"));
                        suyonggaInfo.EmdCode = this.EmdCode ?? "";
                    }
                    else if (!string.IsNullOrWhiteSpace(suyonggaInfo.EmdCode) && suyonggaInfo.EmdLocGovId == 0)
                    {
                        // This entry changes no field. It is added only when a matching, non-blank
                        // code has no resolved id yet (still 0), so the list is non-empty even
                        // when no text field differs.
                        result.Add(new SuyonggaChangeInfo(SuyonggaChangeType.수용가, $"행정동ID SEEK"));
                    }

                    if (StringUtil.Compare(suyonggaInfo.BEmdCode, this.BEmdCode) != 0)
                    {
                        result.Add(new SuyonggaChangeInfo(SuyonggaChangeType.수용가, $"법정동코드({suyonggaInfo.BEmdCode} -> {this.BEmdCode})"));
                        suyonggaInfo.BEmdCode = this.BEmdCode ?? "";
                    }
                    // Gagusu is an int, so this comparison and copy involve no null handling.
                    if (suyonggaInfo.Gagusu != this.Gagusu)
                    {
                        result.Add(new SuyonggaChangeInfo(SuyonggaChangeType.수용가, $"가구수({suyonggaInfo.Gagusu} -> {this.Gagusu})"));
                        suyonggaInfo.Gagusu = this.Gagusu;
                    }
                    // The stored field is MeterManCode, while MeterManId is left as it is even
                    // when the code changes.
                    if (StringUtil.Compare(suyonggaInfo.MeterManCode, this.MeterMan) != 0)
                    {
                        result.Add(new SuyonggaChangeInfo(SuyonggaChangeType.수용가, $"검침원({suyonggaInfo.MeterManCode} -> {this.MeterMan})"));
                        suyonggaInfo.MeterManCode = this.MeterMan ?? "";
                    }
                    if (StringUtil.Compare(suyonggaInfo.Block1Code, this.Block1Code) != 0)
                    {
                        result.Add(new SuyonggaChangeInfo(SuyonggaChangeType.수용가, $"블록1({suyonggaInfo.Block1Code} -> {this.Block1Code})"));
                        // Unlike the fields above, this value and the two phone numbers are copied
                        // without the "" substitution, so a null source leaves the field null.
                        suyonggaInfo.Block1Code = this.Block1Code;
                    }
                    if (StringUtil.Compare(suyonggaInfo.SuyTelNo, this.TelNo) != 0)
                    {
                        result.Add(new SuyonggaChangeInfo(SuyonggaChangeType.수용가, $"전화번호({suyonggaInfo.SuyTelNo} -> {this.TelNo})"));
                        // ToSuyonggaInfo turns a null TelNo into "", but this copy keeps it null.
                        suyonggaInfo.SuyTelNo = this.TelNo;
                    }
                    if (StringUtil.Compare(suyonggaInfo.SuyPhoneNo, this.PhoneNo) != 0)
                    {
                        result.Add(new SuyonggaChangeInfo(SuyonggaChangeType.수용가, $"휴대번호({suyonggaInfo.SuyPhoneNo} -> {this.PhoneNo})"));
                        suyonggaInfo.SuyPhoneNo = this.PhoneNo;
                    }
                }
            }
            catch (Exception)
            {
            }

            // The list is built fresh on each call, and callers read it to report or log what
            // changed.
            return result;
        }

        /// <summary>
        /// The key is the first two characters of MeterKind. For example, kind "AB3" looks up "AB".
        /// The dictionary is used only by the meter CheckChanges, and while it is null the model
        /// code is never updated.
        /// </summary>
        public Dictionary<string, ModelInfo> ModelCodeDic { get; set; }

        /// <summary>
        /// 검침정보 비교
        /// </summary>
        /// <param name="meterUnitInfo"></param>
        /// <returns></returns>
        public List<SuyonggaChangeInfo> CheckChanges(ref MeterUnitInfo meterUnitInfo)
        {
            // Works like the SuyonggaInfo overload: each difference is logged and then
            // overwritten, null source values become "", and exceptions are swallowed with partial
            // results kept.
            List<SuyonggaChangeInfo> result = new List<SuyonggaChangeInfo>();
            try
            {
                // A null record returns an empty list.
                if (meterUnitInfo != null)
                {
                    // Each check compares the stored value first and this row second, matching the
                    // old -> new order of the entry text.
                    if (StringUtil.Compare(meterUnitInfo.UpJongCode, this.UpJong) != 0)
                    {
                        result.Add(new SuyonggaChangeInfo(SuyonggaChangeType.계량기, $"업종코드({meterUnitInfo.UpJongCode} -> {this.UpJong})"));
                        meterUnitInfo.UpJongCode = this.UpJong ?? "";
                    }
                    if (StringUtil.Compare(meterUnitInfo.JoJungCode, this.JoJung) != 0)
                    {
                        result.Add(new SuyonggaChangeInfo(SuyonggaChangeType.계량기, $"조정코드({meterUnitInfo.JoJungCode} -> {this.JoJung})"));
                        meterUnitInfo.JoJungCode = this.JoJung ?? "";
                    }
                    if (StringUtil.Compare(meterUnitInfo.MeterGuCode, this.MeterGuCd) != 0)
                    {
                        result.Add(new SuyonggaChangeInfo(SuyonggaChangeType.계량기, $"구경({meterUnitInfo.MeterGuCode} -> {this.MeterGuCd})"));
                        meterUnitInfo.MeterGuCode = this.MeterGuCd ?? "";
                    }
                    if (StringUtil.Compare(meterUnitInfo.MeterKind, this.MeterKind) != 0)
                    {
                        result.Add(new SuyonggaChangeInfo(SuyonggaChangeType.계량기, $"종류({meterUnitInfo.MeterKind} -> {this.MeterKind})"));
                                                
                        // The kind is written before the model lookup. A model lookup happens only
                        // when the kind itself differs.
                        meterUnitInfo.MeterKind = this.MeterKind ?? "";
                        // The model code is left unchanged when the dictionary is missing, the
                        // kind is blank or shorter than two characters, or the prefix has no
                        // entry. Substring(0, 2) is reached only after the length check.
                        if (this.ModelCodeDic != null
                            && !string.IsNullOrWhiteSpace(this.MeterKind)
                            && this.MeterKind.Length >= 2
                            && this.ModelCodeDic.TryGetValue(this.MeterKind.Substring(0, 2), out var mi))
                        {
                            // One kind change can therefore add two entries, one for the kind and
                            // one for the model.
                            result.Add(new SuyonggaChangeInfo(SuyonggaChangeType.계량기, $"모델정보({meterUnitInfo.MeterModelCode} -> {mi.ModelCode})"));
                            // mi.ModelCode is copied as it is, so a null code in the dictionary
                            // entry becomes null here.
                            meterUnitInfo.MeterModelCode = mi.ModelCode;
                        }
                    }
                    if (StringUtil.Compare(meterUnitInfo.MeterType, this.MeterType) != 0)
                    {
                        result.Add(new SuyonggaChangeInfo(SuyonggaChangeType.계량기, $"타입({meterUnitInfo.MeterType} -> {this.MeterType})"));
                        meterUnitInfo.MeterType = this.MeterType ?? "";
                    }
                    // Unlike IsTaxSystemApplied, this comparison does not trim, so serial numbers
                    // that differ only in surrounding spaces still count as a change.
                    if (StringUtil.Compare(meterUnitInfo.MeterSn, this.MeterSerialNo) != 0)
                    {
                        result.Add(new SuyonggaChangeInfo(SuyonggaChangeType.계량기, $"기물번호({meterUnitInfo.MeterSn} -> {this.MeterSerialNo})"));
                        meterUnitInfo.MeterSn = this.MeterSerialNo ?? "";
                    }
                    // After the install and replacement dates below are copied, a later
                    // IsTaxSystemApplied on the same records sees equal date values.
                    if (StringUtil.Compare(meterUnitInfo.MeterInsertDt, this.MeterInsDt) != 0)
                    {
                        result.Add(new SuyonggaChangeInfo(SuyonggaChangeType.계량기, $"설치일자({meterUnitInfo.MeterInsertDt} -> {this.MeterInsDt})"));
                        meterUnitInfo.MeterInsertDt = this.MeterInsDt ?? "";
                    }
                    if (StringUtil.Compare(meterUnitInfo.MeterTransDt, this.MeterTransDt) != 0)
                    {
                        result.Add(new SuyonggaChangeInfo(SuyonggaChangeType.계량기, $"교체일자({meterUnitInfo.MeterTransDt} -> {this.MeterTransDt})"));
                        meterUnitInfo.MeterTransDt = this.MeterTransDt ?? "";
                    }
                }
            }
            catch (Exception)
            {
            }

            // Entries follow the order of the checks above, which fixes the order in which changes
            // are reported.
            return result;
        }

        /// <summary>
        /// 수용가 번호 키 생성
        /// </summary>
        public string GetPkNumsKey()
        {
            // Null parts become empty text in the interpolation. For example, "1", "234", null,
            // "567" and "890" give "1_234__567_890", so the four separators are always present.
            return $"{SuyPk1}_{SuyPk2}_{SuyPk3}_{SuyPk4}_{SuyPk5}";
        }
    }
}
