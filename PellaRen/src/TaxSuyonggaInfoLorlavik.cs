/*
 * Holds one customer-and-meter row from the WTITAX_SUYONGGA_LORLAVIK table and moves its values
 * into the system's SuyonggaInfo and MeterUnitInfo records. ToSuyonggaInfo and ToMeterUnitInfo
 * build new records from the row, with ids set to 0 and the remaining fields set to defaults.
 * IsTaxSystemApplied compares the row's install and replace dates, and optionally its serial
 * number, with an existing MeterUnitInfo. On a match it clears the update-skip flag on the
 * SuyonggaInfo. The two CheckChanges overloads copy each differing field onto existing records and
 * return one readable note per change. GetPkNumsKey joins the five key parts into a single string.
 */
using LanvoRix;
using EldaVio;

namespace PellaRen
{
    /// <summary>
    /// Each property maps to the column named in its attribute. Nullable strings read as null are
    /// turned into empty strings when copied onto system records, except where a mapper passes them
    /// through as they are.
    /// </summary>
    [Table("WTITAX_SUYONGGA_LORLAVIK")]
    public class TaxSuyonggaInfoLorlavik : BaseDmlInsert
    {
        /// <summary>
        /// SuyPk1 to SuyPk5 are copied unchanged by ToSuyonggaInfo and joined in order by
        /// GetPkNumsKey, so their order here is the order of the key.
        /// </summary>
        [Column("SUY_PK_1")] public string? SuyPk1 { get; set; }
        [Column("SUY_PK_2")] public string? SuyPk2 { get; set; }
        [Column("SUY_PK_3")] public string? SuyPk3 { get; set; }
        [Column("SUY_PK_4")] public string? SuyPk4 { get; set; }
        [Column("SUY_PK_5")] public string? SuyPk5 { get; set; }
        [Column("SI_GUN")] public string? SiGun { get; set; }
        /// <summary>
        /// SuyNo is written to both SuyPkFull and SuyNoCommon on a new record. CheckChanges
        /// compares it only with SuyPkFull.
        /// </summary>
        [Column("SUY_NO")] public string? SuyNo { get; set; }
        [Column("SUY_NM")] public string? SuyName { get; set; }
        [Column("SUY_ADDR1")] public string? SuyAddr1 { get; set; }
        [Column("SUY_ADDR2")] public string? SuyAddr2 { get; set; }
        [Column("SUY_ADDR_DETAIL")] public string? SuyAddrDetail { get; set; }
        [Column("UPJONG")] public string? UpJong { get; set; }
        [Column("JOJUNG")] public string? JoJung { get; set; }
        /// <summary>
        /// Gagusu is an int, so a missing value stays 0. CheckChanges compares it with != instead
        /// of StringUtil.Compare.
        /// </summary>
        [Column("GAGUSU")] public int Gagusu { get; set; } = 0;
        [Column("METER_GU_CD")] public string? MeterGuCd { get; set; }
        [Column("METER_KIND")] public string? MeterKind { get; set; }
        [Column("METER_TYPE")] public string? MeterType { get; set; }
        [Column("REPLACE_REASON")] public string? ReplaceReason { get; set; }        //교체사유
        [Column("METER_SERIAL_NO")] public string? MeterSerialNo { get; set; }
        /// <summary>
        /// IsTaxSystemApplied orders this value and MeterTransDt with string comparison, so they
        /// must stay fixed-width digit strings for string order to match date order.
        /// </summary>
        [Column("METER_INS_DATE")] public string? MeterInsDt { get; set; }             //설치일자(YYYYMMDD)
        [Column("METER_TRANS_DATE")] public string? MeterTransDt { get; set; }           //교체일자(YYYYMMDD)
        /// <summary>
        /// MeterMan becomes MeterManCode on the customer record. MeterManId is left at 0 by
        /// ToSuyonggaInfo.
        /// </summary>
        [Column("METER_MAN")] public string? MeterMan { get; set; }

        /// <summary>
        /// 블록번호: 2자리
        /// </summary>
        [Column("BLKCD1")] public string? BlkCd1 { get; set; }

        /// <summary>
        /// 납기일: 2자리
        /// </summary>
        [Column("BLKCD2")] public string? BlkCd2 { get; set; }

        /// <summary>
        /// Builds a new customer record from this row under the given main and remote keys.
        /// Block1Code comes from BlkCd1, and Block2Code is null while the other codes are empty
        /// strings. Every numeric id is 0. Text columns not in this row get "". Both register and
        /// update stamps get ConstCommunicationSM.DefaultDbDate and the user "system(default)".
        /// Nullable row values such as SuyName are passed through as they are, so they can be null
        /// here, unlike in CheckChanges.
        /// </summary>
        public SuyonggaInfo ToSuyonggaInfo(string suyPkMain, string suyPkRm)
        {
            return new SuyonggaInfo()
            {
                SuyPkMain = suyPkMain,
                SuyPkRm = suyPkRm,

                EmdLocGovId = 0,
                EmdCode = "",
                BEmdLocGovId = 0,
                BEmdCode = "",
                BlockId = 0,
                Block1Code = BlkCd1,
                Block2Code = null,
                BunGu = "",

                SuyPk1 = SuyPk1,
                SuyPk2 = SuyPk2,
                SuyPk3 = SuyPk3,
                SuyPk4 = SuyPk4,
                SuyPk5 = SuyPk5,
                SuyPkFull = SuyNo,
                SuyNoCommon = SuyNo,
                SuyName = SuyName,
                SuySangHo = "",
                SuyAddr1 = SuyAddr1,
                SuyAddr2 = SuyAddr2,
                SuyAddrDetail = SuyAddrDetail,
                SearchedBlockId = 0,
                SuyTelNo = "",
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
                Note = "",

                RegisterDt = ConstCommunicationSM.DefaultDbDate,
                RegisterUser = "system(default)",
                LastUpdateDt = ConstCommunicationSM.DefaultDbDate,
                LastUpdateUser = "system(default)"
            };
        }

        /// <summary>
        /// Builds a new meter record under meterUnitKey. Each copied string falls back to "" when
        /// null, and MeterGuBigType is set to 전체. The model, GIS, address and job fields are 0 or
        /// "". The sealing and bundle fields are null. The audit fields match those of
        /// ToSuyonggaInfo.
        /// </summary>
        public MeterUnitInfo ToMeterUnitInfo(string meterUnitKey)
        {
            return new MeterUnitInfo()
            {
                MeterUnitId = 0,
                MeterUnitKey = meterUnitKey,
                UpJongCode = UpJong ?? "",
                MeterGuNo = 0,
                MeterGuCode = MeterGuCd ?? "",
                MeterGuBigType = MeterGuBigType.전체,
                JoJungCode = JoJung ?? "",
                MeterInsertDt = MeterInsDt ?? "",
                MeterTransDt = MeterTransDt ?? "",
                MeterExpireDt = "",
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
                LastUpdateUser = "system(default)"
            };
        }

        /// <summary>
        /// Returns true when this row's latest meter date is not older than the system's. With
        /// useMeterSn, the trimmed serial numbers must also be equal. On true it also clears
        /// IsUpdSkip on suyonggaInfo and stamps the release time. A false result leaves both
        /// records untouched.
        /// </summary>
        public bool IsTaxSystemApplied(ref SuyonggaInfo suyonggaInfo, ref MeterUnitInfo meterUnitInfo, bool useMeterSn)
        {
            // Picks one of the row's install and replace dates with StringUtil.StringMax. A row
            // with both dates blank never counts as applied, because of the IsNullOrWhiteSpace
            // test below.
            var taxBefDateMax = StringUtil.StringMax(this.MeterInsDt, this.MeterTransDt);
            // The null-conditional operator passes null for both dates when meterUnitInfo is null.
            // string.Compare sorts null before any non-null string, so a row with a date then
            // passes the date test.
            var sysBefDateMax = StringUtil.StringMax(meterUnitInfo?.MeterInsertDt, meterUnitInfo?.MeterTransDt);

            // Both branches use the same date test; this flag only decides whether serial numbers
            // are checked as well. Equal dates give Compare 0, which still counts as applied.
            if (useMeterSn)
            {
                // 기물번호 체크할때는 완전일치
                if (!string.IsNullOrWhiteSpace(taxBefDateMax)
                    && string.Compare(taxBefDateMax, sysBefDateMax) >= 0
                    && this.MeterSerialNo != null)
                {
                    // MeterSerialNo was checked for null above, so Trim cannot fail here.
                    var taxSn = this.MeterSerialNo.Trim();
                    var sysSn = meterUnitInfo?.MeterSn?.Trim();
                    // string.Equals is ordinal and case-sensitive. It returns false when sysSn is
                    // null, so a system meter with no serial never matches.
                    if (taxSn.Equals(sysSn))
                    {
                        // suyonggaInfo is written without a null check, so callers must pass a
                        // non-null record whenever a match is possible. The stamp uses local time
                        // in the 14-digit yyyyMMddHHmmss form.
                        suyonggaInfo.IsUpdSkip = false;
                        suyonggaInfo.UpdateSkipReleaseDt = DateTime.Now.ToString("yyyyMMddHHmmss");
                        return true;
                    }
                }
            }
            else
            {
                if (!string.IsNullOrWhiteSpace(taxBefDateMax) && string.Compare(taxBefDateMax, sysBefDateMax) >= 0)
                {
                    suyonggaInfo.IsUpdSkip = false;
                    suyonggaInfo.UpdateSkipReleaseDt = DateTime.Now.ToString("yyyyMMddHHmmss");
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Compares the stored customer record field by field with this row. For each difference it
        /// adds a 수용가 note in the form "label(old -&gt; new)" and then overwrites the stored value.
        /// The note is built before the assignment, so it shows the old value. A null record yields
        /// an empty list.
        /// </summary>
        public List<SuyonggaChangeInfo> CheckChanges(ref SuyonggaInfo suyonggaInfo)
        {
            List<SuyonggaChangeInfo> suyonggaChanges = new List<SuyonggaChangeInfo>();

            try
            {
                if (suyonggaInfo != null)
                {
                    if (StringUtil.Compare(suyonggaInfo.SuyPkFull, this.SuyNo) != 0)
                    {
                        suyonggaChanges.Add(new SuyonggaChangeInfo(SuyonggaChangeType.수용가, $"수용가관리번호({suyonggaInfo.SuyPkFull} -> {this.SuyNo})"));
                        // A null row value is stored as "", so a later StringUtil.Compare runs
                        // against the empty string and not against null.
                        suyonggaInfo.SuyPkFull = this.SuyNo ?? "";
                    }

                    if (StringUtil.Compare(suyonggaInfo.SuyName, this.SuyName) != 0)
                    {
                        suyonggaChanges.Add(new SuyonggaChangeInfo(SuyonggaChangeType.수용가, $"수용가명({suyonggaInfo.SuyName} -> {this.SuyName})"));
                        suyonggaInfo.SuyName = this.SuyName ?? "";
                    }

                    if (StringUtil.Compare(suyonggaInfo.SuyAddr1, SuyAddr1) != 0)
                    {
                        suyonggaChanges.Add(new SuyonggaChangeInfo(SuyonggaChangeType.수용가, $"수용가주소1({suyonggaInfo.SuyAddr1} -> {SuyAddr1})"));
                        suyonggaInfo.SuyAddr1 = SuyAddr1 ?? "";
                    }

                    if (StringUtil.Compare(suyonggaInfo.SuyAddr2, SuyAddr2) != 0)
                    {
                        suyonggaChanges.Add(new SuyonggaChangeInfo(SuyonggaChangeType.수용가, $"수용가주소2({suyonggaInfo.SuyAddr2} -> {SuyAddr2})"));
                        suyonggaInfo.SuyAddr2 = SuyAddr2 ?? "";
                    }

                    if (StringUtil.Compare(suyonggaInfo.SuyAddrDetail, SuyAddrDetail) != 0)
                    {
                        suyonggaChanges.Add(new SuyonggaChangeInfo(SuyonggaChangeType.수용가, $"수용가주소상세({suyonggaInfo.SuyAddrDetail} -> {SuyAddrDetail})"));
                        suyonggaInfo.SuyAddrDetail = SuyAddrDetail ?? "";
                    }

                    // Only the first block code is checked. Its change notes use the 수용가 type,
                    // like the other customer fields.
                    if (StringUtil.Compare(suyonggaInfo.Block1Code, BlkCd1) != 0)
                    {
                        suyonggaChanges.Add(new SuyonggaChangeInfo(SuyonggaChangeType.수용가, $"블록1({suyonggaInfo.Block1Code} -> {BlkCd1})"));
                        suyonggaInfo.Block1Code = BlkCd1 ?? "";
                    }

                    // For example, a stored Gagusu of 3 against a row value of 4 adds "가구수(3 ->
                    // 4)" and sets the record to 4.
                    if (suyonggaInfo.Gagusu != Gagusu)
                    {
                        suyonggaChanges.Add(new SuyonggaChangeInfo(SuyonggaChangeType.수용가, $"가구수({suyonggaInfo.Gagusu} -> {Gagusu})"));
                        suyonggaInfo.Gagusu = Gagusu;
                    }

                    if (StringUtil.Compare(suyonggaInfo.MeterManCode, MeterMan) != 0)
                    {
                        suyonggaChanges.Add(new SuyonggaChangeInfo(SuyonggaChangeType.수용가, $"검침원({suyonggaInfo.MeterManCode} -> {MeterMan})"));
                        suyonggaInfo.MeterManCode = MeterMan ?? "";
                    }
                }
            }
            catch (Exception ex) { }

            // An exception in any step is swallowed. The list then holds only the changes found
            // before it, and fields after that point are neither compared nor updated.
            return suyonggaChanges;
        }

        /// <summary>
        /// This is the meter counterpart of the overload above. It compares eight meter fields,
        /// tags each note as 계량기, and overwrites the stored value with the row value, or with ""
        /// for a null. A null record yields an empty list.
        /// </summary>
        public List<SuyonggaChangeInfo> CheckChanges(ref MeterUnitInfo meterUnitInfo)
        {
            List<SuyonggaChangeInfo> suyonggaChanges = new List<SuyonggaChangeInfo>();

            try
            {
                if (meterUnitInfo != null)
                {
                    if (StringUtil.Compare(meterUnitInfo.UpJongCode, UpJong) != 0)
                    {
                        suyonggaChanges.Add(new SuyonggaChangeInfo(SuyonggaChangeType.계량기, $"업종코드({meterUnitInfo.UpJongCode} -> {UpJong})"));
                        meterUnitInfo.UpJongCode = UpJong ?? "";
                    }

                    if (StringUtil.Compare(meterUnitInfo.JoJungCode, JoJung) != 0)
                    {
                        suyonggaChanges.Add(new SuyonggaChangeInfo(SuyonggaChangeType.계량기, $"조정코드({meterUnitInfo.JoJungCode} -> {JoJung})"));
                        meterUnitInfo.JoJungCode = JoJung ?? "";
                    }

                    if (StringUtil.Compare(meterUnitInfo.MeterGuCode, MeterGuCd) != 0)
                    {
                        suyonggaChanges.Add(new SuyonggaChangeInfo(SuyonggaChangeType.계량기, $"구경({meterUnitInfo.MeterGuCode} -> {MeterGuCd})"));
                        meterUnitInfo.MeterGuCode = MeterGuCd ?? "";
                    }

                    if (StringUtil.Compare(meterUnitInfo.MeterKind, MeterKind) != 0)
                    {
                        suyonggaChanges.Add(new SuyonggaChangeInfo(SuyonggaChangeType.계량기, $"종류({meterUnitInfo.MeterKind} -> {MeterKind})"));
                        meterUnitInfo.MeterKind = MeterKind ?? "";
                    }

                    if (StringUtil.Compare(meterUnitInfo.MeterType, MeterType) != 0)
                    {
                        suyonggaChanges.Add(new SuyonggaChangeInfo(SuyonggaChangeType.계량기, $"타입({meterUnitInfo.MeterType} -> {MeterType})"));
                        meterUnitInfo.MeterType = MeterType ?? "";
                    }

                    // The serial number is compared here without trimming, unlike in
                    // IsTaxSystemApplied. A value that differs only in surrounding spaces is
                    // therefore reported and overwritten here.
                    if (StringUtil.Compare(meterUnitInfo.MeterSn, MeterSerialNo) != 0)
                    {
                        suyonggaChanges.Add(new SuyonggaChangeInfo(SuyonggaChangeType.계량기, $"기물번호({meterUnitInfo.MeterSn} -> {MeterSerialNo})"));
                        meterUnitInfo.MeterSn = MeterSerialNo ?? "";
                    }

                    if (StringUtil.Compare(meterUnitInfo.MeterInsertDt, MeterInsDt) != 0)
                    {
                        suyonggaChanges.Add(new SuyonggaChangeInfo(SuyonggaChangeType.계량기, $"설치일자({meterUnitInfo.MeterInsertDt} -> {MeterInsDt})"));
                        meterUnitInfo.MeterInsertDt = MeterInsDt ?? "";
                    }

                    if (StringUtil.Compare(meterUnitInfo.MeterTransDt, MeterTransDt) != 0)
                    {
                        suyonggaChanges.Add(new SuyonggaChangeInfo(SuyonggaChangeType.계량기, $"교체일자({meterUnitInfo.MeterTransDt} -> {MeterTransDt})"));
                        meterUnitInfo.MeterTransDt = MeterTransDt ?? "";
                    }
                }
            }
            catch (Exception ex) { }

            return suyonggaChanges;
        }

        /// <summary>
        /// A null key part interpolates as an empty string. For example, parts "A", "B", null,
        /// null, null give "A_B___", so the key always contains four underscores.
        /// </summary>
        public string GetPkNumsKey() => $"{SuyPk1}_{SuyPk2}_{SuyPk3}_{SuyPk4}_{SuyPk5}";
    }
}
