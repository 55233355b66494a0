/*
 * Holds one customer-and-meter row from the WTITAX_SUYONGGA_RALTATIX table and moves it into
 * SuyonggaInfo and MeterUnitInfo records, in the same way as the Lorlavik row type. In its place
 * it carries a single address, an EmdCode and a NabGiIl due-day code. ToSuyonggaInfo fills
 * EmdCode, SuyAddr1 and NabGiIl from these, and leaves the block and second address fields empty.
 * IsTaxSystemApplied, ToMeterUnitInfo and the meter CheckChanges follow the same rules as their
 * counterparts. The customer CheckChanges also compares EmdCode and NabGiIl. It can add a note
 * asking for an EmdLocGovId lookup when the code matches but no id has been set.
 */
using LanvoRix;
using EldaVio;

namespace PellaRen
{
    /// <summary>
    /// The properties map to the table's columns by their attributes. The five key parts are
    /// declared as non-nullable strings, unlike the other text columns.
    /// </summary>
    [Table("WTITAX_SUYONGGA_RALTATIX")]
    public class TaxSuyonggaInfoRaltatix : BaseDmlInsert
    {
        [Column("SUY_PK_1")] public string SuyPk1 { get; set; }
        [Column("SUY_PK_2")] public string SuyPk2 { get; set; }
        [Column("SUY_PK_3")] public string SuyPk3 { get; set; }
        [Column("SUY_PK_4")] public string SuyPk4 { get; set; }
        [Column("SUY_PK_5")] public string SuyPk5 { get; set; }
        [Column("SI_GUN")] public string? SiGun { get; set; }
        [Column("SUY_NO")] public string? SuyNo { get; set; }
        [Column("SUY_NM")] public string? SuyName { get; set; }
        /// <summary>
        /// SUY_SANG_HO=상호 말고, 과세에서 내려오는 수용가 주소
        /// </summary>
        [Column("SUY_ADDR")] public string? SuyAddr { get; set; }
        [Column("UPJONG")] public string? UpJong { get; set; }
        [Column("JOJUNG")] public string? JoJung { get; set; }
        /// <summary>
        /// Gagusu is an int that defaults to 0, and CheckChanges compares it with !=.
        /// </summary>
        [Column("GAGUSU")] public int Gagusu { get; set; } = 0;
        [Column("METER_GU_CD")] public string? MeterGuCd { get; set; }
        [Column("METER_KIND")] public string? MeterKind { get; set; }
        [Column("METER_TYPE")] public string? MeterType { get; set; }
        [Column("REPLACE_REASON")] public string? ReplaceReason { get; set; }        //교체사유
        [Column("METER_SERIAL_NO")] public string? MeterSerialNo { get; set; }
        /// <summary>
        /// As with MeterTransDt, IsTaxSystemApplied compares this as a string, so the fixed
        /// YYYYMMDD width keeps string order equal to date order.
        /// </summary>
        [Column("METER_INS_DATE")] public string? MeterInsDt { get; set; }             //설치일자(YYYYMMDD)
        [Column("METER_TRANS_DATE")] public string? MeterTransDt { get; set; }           //교체일자(YYYYMMDD)
        [Column("METER_MAN")] public string? MeterMan { get; set; }
        /// <summary>
        /// EmdCode is copied into the customer record's EmdCode, and CheckChanges compares it
        /// there.
        /// </summary>
        [Column("EMD_CODE")] public string? EmdCode { get; set; }

        /// <summary>
        /// 납기일: 5자리
        /// </summary>
        [Column("NABGI_IL")] public string? NabGiIl { get; set; }

        /// <summary>
        /// Builds a new customer record under the given keys. The single SuyAddr fills SuyAddr1,
        /// while SuyAddr2, SuyAddrDetail and Block1Code are "". Numeric ids are 0 and the audit
        /// stamps use ConstCommunicationSM.DefaultDbDate with "system(default)". EmdCode and
        /// NabGiIl pass through without null replacement.
        /// </summary>
        public SuyonggaInfo ToSuyonggaInfo(string suyPkMain, string suyPkRm)
        {
            return new SuyonggaInfo()
            {
                SuyPkMain = suyPkMain,
                SuyPkRm = suyPkRm,

                EmdLocGovId = 0,
                BEmdLocGovId = 0,
                EmdCode = EmdCode,
                BEmdCode = "",
                BlockId = 0,
                Block1Code = "",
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
                SuyAddr1 = SuyAddr,
                SuyAddr2 = "",
                SuyAddrDetail = "",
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

                NabGiIl = NabGiIl,

                RegisterDt = ConstCommunicationSM.DefaultDbDate,
                RegisterUser = "system(default)",
                LastUpdateDt = ConstCommunicationSM.DefaultDbDate,
                LastUpdateUser = "system(default)"
            };
        }

        /// <summary>
        /// Builds a new meter record under meterUnitKey. Null strings become "", MeterGuBigType is
        /// 전체, ids and coordinates are 0, and the sealing and bundle fields are null.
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
        /// Returns true when the row's latest meter date is not older than the system's. With
        /// useMeterSn, the trimmed serial numbers must also match exactly. On true it clears
        /// IsUpdSkip and stamps UpdateSkipReleaseDt on suyonggaInfo. On false it changes nothing.
        /// </summary>
        public bool IsTaxSystemApplied(ref SuyonggaInfo suyonggaInfo, ref MeterUnitInfo meterUnitInfo, bool useMeterSn)
        {
            var taxBefDateMax = StringUtil.StringMax(this.MeterInsDt, this.MeterTransDt);
            // A null meterUnitInfo passes null for both dates. string.Compare puts null below
            // every string, so a row with any date passes the date test.
            var sysBefDateMax = StringUtil.StringMax(meterUnitInfo?.MeterInsertDt, meterUnitInfo?.MeterTransDt);

            // Without the serial check, the date test alone decides the result, and equal dates
            // count as applied.
            if (useMeterSn)
            {
                // 기물번호 체크할때는 완전일치
                if (!string.IsNullOrWhiteSpace(taxBefDateMax)
                    && string.Compare(taxBefDateMax, sysBefDateMax) >= 0
                    && this.MeterSerialNo != null)
                {
                    var taxSn = this.MeterSerialNo.Trim();
                    var sysSn = meterUnitInfo?.MeterSn?.Trim();
                    // string.Equals is ordinal. A null or differently cased system serial gives
                    // false, and the method falls through to return false.
                    if (taxSn.Equals(sysSn))
                    {
                        suyonggaInfo.IsUpdSkip = false;
                        // The release time uses local time as yyyyMMddHHmmss. suyonggaInfo has no
                        // null check here.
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
        /// Compares the stored customer record with this row. Each difference adds a 수용가 note
        /// showing the old value and then the new one, and the stored field is overwritten. A null
        /// record returns an empty list.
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
                        suyonggaInfo.SuyPkFull = this.SuyNo ?? "";
                    }

                    if (StringUtil.Compare(suyonggaInfo.SuyName, this.SuyName) != 0)
                    {
                        suyonggaChanges.Add(new SuyonggaChangeInfo(SuyonggaChangeType.수용가, $"수용가명({suyonggaInfo.SuyName} -> {this.SuyName})"));
                        suyonggaInfo.SuyName = this.SuyName ?? "";
                    }

                    // The single row address is checked only against SuyAddr1. SuyAddr2 and
                    // SuyAddrDetail are neither compared nor changed.
                    if (StringUtil.Compare(suyonggaInfo.SuyAddr1, SuyAddr) != 0)
                    {
                        suyonggaChanges.Add(new SuyonggaChangeInfo(SuyonggaChangeType.수용가, $"수용가주소({suyonggaInfo.SuyAddr1} -> {SuyAddr})"));
                        suyonggaInfo.SuyAddr1 = SuyAddr ?? "";
                    }

                    // If the codes differ, the new code is stored. If they are equal, but the
                    // stored code is not blank and EmdLocGovId is still 0, a note is still added
                    // without any field changing. The list can therefore be non-empty while the
                    // record is unchanged.
                    if (StringUtil.Compare(suyonggaInfo.EmdCode, EmdCode) != 0)
                    {
                        suyonggaChanges.Add(new SuyonggaChangeInfo(SuyonggaChangeType.수용가, $"행정동코드({suyonggaInfo.EmdCode} -> {EmdCode})"));
                        suyonggaInfo.EmdCode = EmdCode ?? "";
                    }
                    else if (!string.IsNullOrWhiteSpace(suyonggaInfo.EmdCode) && suyonggaInfo.EmdLocGovId == 0)
                    {
                        suyonggaChanges.Add(new SuyonggaChangeInfo(SuyonggaChangeType.수용가, $"행정동ID SEEK"));
                    }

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

                    // Unlike the other fields, NabGiIl is assigned as is. A null row value
                    // therefore stores null and not "".
                    if (StringUtil.Compare(suyonggaInfo.NabGiIl, NabGiIl) != 0)
                    {
                        suyonggaChanges.Add(new SuyonggaChangeInfo(SuyonggaChangeType.수용가, $"납기일({suyonggaInfo.NabGiIl} -> {NabGiIl})"));
                        suyonggaInfo.NabGiIl = NabGiIl;
                    }
                }
            }
            catch (Exception ex) { }

            // Any exception is swallowed. The list then holds only the changes found before the
            // failing step, and later fields are left as they were.
            return suyonggaChanges;
        }

        /// <summary>
        /// This is the meter counterpart of the overload above. It compares eight meter fields,
        /// adds 계량기 notes, and stores the row value, or "" for a null. A null record yields an
        /// empty list.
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

                    // The serial number is compared untrimmed here, so a value that differs only
                    // in surrounding spaces counts as a change, even though IsTaxSystemApplied
                    // trims before matching.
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
        /// The five key parts are joined in order with underscores. A null part becomes empty, for
        /// example "A", "B", null, null, null gives "A_B___".
        /// </summary>
        public string GetPkNumsKey() => $"{SuyPk1}_{SuyPk2}_{SuyPk3}_{SuyPk4}_{SuyPk5}";

    }
}
