/*
 * Represents one row of the WTITAX_SUYONGGA_ALLARO table and moves its values into the program's
 * SuyonggaInfo and MeterUnitInfo objects. ToSuyonggaInfo and ToMeterUnitInfo build new objects for
 * a record that is not yet stored, filling every value this row lacks with zero, empty text or
 * system defaults. For a stored record, the two CheckChanges overloads compare field by field,
 * copy each differing value into the passed object and return a readable list of what changed.
 * IsTaxSystemApplied uses the meter dates, and optionally the serial number, to decide whether
 * this row is at least as recent as the stored meter, and if so clears the record's update-skip
 * flag.
 */
using LanvoRix;
using EldaVio;

namespace PellaRen
{
    [Table("WTITAX_SUYONGGA_ALLARO")]
    public class TaxSuyonggaInfoAllaro : BaseDmlInsert
    {
        [Column("SUY_PK_1")]
        public string? SuyPk1 { get; set; }
        [Column("SUY_PK_2")]
        public string? SuyPk2 { get; set; }
        [Column("SUY_PK_3")]
        public string? SuyPk3 { get; set; }
        [Column("SUY_PK_4")]
        public string? SuyPk4 { get; set; }
        [Column("SUY_PK_5")]
        public string? SuyPk5 { get; set; }
        [Column("SI_GUN")]
        public string? SiGun { get; set; }
        [Column("BLKCD1")]
        public string? BlkCd1 { get; set; }
        [Column("BLKCD2")]
        public string? BlkCd2 { get; set; }
        [Column("BUNCD")]
        public string? BunCd { get; set; }
        [Column("SUY_NM")]
        public string? SuyName { get; set; }
        [Column("SUY_ADDR1")]
        public string? SuyAddr1 { get; set; }
        [Column("SUY_ADDR2")]
        public string? SuyAddr2 { get; set; }
        [Column("UPJONG")]
        public string? UpJong { get; set; }
        [Column("JOJUNG")]
        public string? JoJung { get; set; }
        [Column("GAGUSU")]
        public int Gagusu { get; set; }
        [Column("METER_GU_CD")]
        public string? MeterGuCd { get; set; }
        [Column("METER_KIND")]
        public string? MeterKind { get; set; }
        [Column("METER_TYPE")]
        public string? MeterType { get; set; }
        [Column("METER_SERIAL_NO")]
        public string? MeterSerialNo { get; set; }
        [Column("METER_INS_DATE")]
        public string? MeterInsDt { get; set; }
        [Column("METER_TRANS_DATE")]
        public string? MeterTransDt { get; set; }
        [Column("METER_EXPIRE_DATE")]
        public string? MeterExpireDt { get; set; }
        [Column("METER_MAN")]
        public string? MeterMan { get; set; }
        [Column("METER_MODEL")]
        public string? MeterModel { get; set; }
        [Column("EMD_CODE")]
        public string? EmdCode { get; set; }
        [Column("MEMO2")]
        public string? Memo2 { get; set; }

        /// <summary>
        /// Builds a new SuyonggaInfo from this row plus the two keys supplied by the caller. Ids
        /// are zero, and the audit fields get ConstCommunicationSM.DefaultDbDate and the user text
        /// "system(default)". Block1Code, BunGu, the addresses and Note fall back to empty text
        /// when the row value is null, while SuyName, EmdCode, Block2Code and MeterManCode are
        /// passed through and may stay null. SuyPkFull and SuyNoCommon both take SuyPk2, so a row
        /// with SuyPk2 "123" yields "123" in all three fields.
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
                Block1Code = BlkCd1 ?? "",
                Block2Code = BlkCd2,
                BunGu = BunCd ?? "",

                SuyPk1 = SuyPk1,
                SuyPk2 = SuyPk2,
                SuyPk3 = SuyPk3,
                SuyPk4 = SuyPk4,
                SuyPk5 = SuyPk5,
                SuyPkFull = SuyPk2,
                SuyNoCommon = SuyPk2,

                SuyName = SuyName,
                SuySangHo = "",
                SuyAddr1 = SuyAddr1 ?? "",
                SuyAddr2 = SuyAddr2 ?? "",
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
                Note = Memo2 ?? "",

                RegisterDt = ConstCommunicationSM.DefaultDbDate,
                RegisterUser = "system(default)",
                LastUpdateDt = ConstCommunicationSM.DefaultDbDate,
                LastUpdateUser = "system(default)",
            };
        }
        /// <summary>
        /// Builds a new MeterUnitInfo under the given key from the row's meter columns, turning
        /// each null into empty text. The group type is set to MeterGuBigType.전체, and coordinates
        /// and ids are zero. Address, model code and note fields are empty, and the audit fields
        /// get the same system defaults as ToSuyonggaInfo.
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
                ThingNo = default,
                SuJunNo = default,
                SealngSeCode = default,
                SealngNo = default,
                BundleNo = default,
                RecentMaintenanceKey = "",
                RecentMeterJobKey = "",
                Note = "",
                RegisterDt = ConstCommunicationSM.DefaultDbDate,
                RegisterUser = "system(default)",
                LastUpdateDt = ConstCommunicationSM.DefaultDbDate,
                LastUpdateUser = "system(default)",
            };
        }
        /// <summary>
        /// Compares this row with a stored SuyonggaInfo and brings the stored object up to date,
        /// returning one SuyonggaChangeInfo of type SuyonggaChangeType.수용가 for each differing
        /// field. Each entry reads label(old -&gt; new). For example, a stored SuyName of "A"
        /// against a row value of "B" adds 수용가명(A -&gt; B) and sets SuyName to "B". Only the eleven
        /// fields below are checked, so SuyPk3, SuyPk5 and EmdCode keep their stored values.
        /// </summary>
        public List<SuyonggaChangeInfo> CheckChanges(ref SuyonggaInfo suyonggaInfo)
        {
            List<SuyonggaChangeInfo> lstChanges = new();
            // Any exception is swallowed. The returned list then holds the changes found before
            // the failure, and fields already copied stay changed on the passed object.
            try
            {
                // A null input yields an empty list and changes nothing.
                if (suyonggaInfo != null)
                {
                    if (StringUtil.Compare(suyonggaInfo.SuyName, SuyName) != 0)
                    {
                        lstChanges.Add(new SuyonggaChangeInfo(SuyonggaChangeType.수용가, $"수용가명({suyonggaInfo.SuyName} -> {SuyName})"));
                        // Here and in the checks below, a null row value is stored as empty text,
                        // except Block2Code, which is copied as is.
                        suyonggaInfo.SuyName = SuyName ?? "";
                    }
                    if (StringUtil.Compare(suyonggaInfo.SuyAddr1, SuyAddr1) != 0)
                    {
                        lstChanges.Add(new SuyonggaChangeInfo(SuyonggaChangeType.수용가, $"수용가주소1({suyonggaInfo.SuyAddr1} -> {SuyAddr1})"));
                        suyonggaInfo.SuyAddr1 = SuyAddr1 ?? "";
                    }
                    if (StringUtil.Compare(suyonggaInfo.SuyAddr2, SuyAddr2) != 0)
                    {
                        lstChanges.Add(new SuyonggaChangeInfo(SuyonggaChangeType.수용가, $"수용가주소2({suyonggaInfo.SuyAddr2} -> {SuyAddr2})"));
                        suyonggaInfo.SuyAddr2 = SuyAddr2 ?? "";
                    }
                    if (StringUtil.Compare(suyonggaInfo.SuyPk1, SuyPk1) != 0)
                    {
                        lstChanges.Add(new SuyonggaChangeInfo(SuyonggaChangeType.수용가, $"시군구코드({suyonggaInfo.SuyPk1} -> {SuyPk1})"));
                        suyonggaInfo.SuyPk1 = SuyPk1 ?? "";
                    }
                    if (StringUtil.Compare(suyonggaInfo.SuyPk2, SuyPk2) != 0)
                    {
                        lstChanges.Add(new SuyonggaChangeInfo(SuyonggaChangeType.수용가, $"수용가번호({suyonggaInfo.SuyPk2} -> {SuyPk2})"));
                        suyonggaInfo.SuyPk2 = SuyPk2 ?? "";
                    }
                    if (StringUtil.Compare(suyonggaInfo.SuyPk4, SuyPk4) != 0)
                    {
                        lstChanges.Add(new SuyonggaChangeInfo(SuyonggaChangeType.수용가, $"자원구분({suyonggaInfo.SuyPk4} -> {SuyPk4})"));
                        suyonggaInfo.SuyPk4 = SuyPk4 ?? "";
                    }
                    // Gagusu is an int, so it is compared directly rather than through
                    // StringUtil.Compare.
                    if (suyonggaInfo.Gagusu != Gagusu)
                    {
                        lstChanges.Add(new SuyonggaChangeInfo(SuyonggaChangeType.수용가, $"가구수({suyonggaInfo.Gagusu} -> {Gagusu})"));
                        suyonggaInfo.Gagusu = Gagusu;
                    }
                    if (StringUtil.Compare(suyonggaInfo.MeterManCode, MeterMan) != 0)
                    {
                        lstChanges.Add(new SuyonggaChangeInfo(SuyonggaChangeType.수용가, $"검침원({suyonggaInfo.MeterManCode} -> {MeterMan})"));
                        suyonggaInfo.MeterManCode = MeterMan ?? "";
                    }
                    if (StringUtil.Compare(suyonggaInfo.Block1Code, BlkCd1) != 0)
                    {
                        lstChanges.Add(new SuyonggaChangeInfo(SuyonggaChangeType.수용가, $"블록1코드({suyonggaInfo.Block1Code} -> {BlkCd1})"));
                        suyonggaInfo.Block1Code = BlkCd1 ?? "";
                    }
                    if (StringUtil.Compare(suyonggaInfo.Block2Code, BlkCd2) != 0)
                    {
                        lstChanges.Add(new SuyonggaChangeInfo(SuyonggaChangeType.수용가, $"블록2코드({suyonggaInfo.Block2Code} -> {BlkCd2})"));
                        // Block2Code may become null here, matching how ToSuyonggaInfo passes it
                        // through.
                        suyonggaInfo.Block2Code = BlkCd2;
                    }
                    if (StringUtil.Compare(suyonggaInfo.Note, Memo2) != 0)
                    {
                        lstChanges.Add(new SuyonggaChangeInfo(SuyonggaChangeType.수용가, $"계량기위치({suyonggaInfo.Note} -> {Memo2})"));
                        suyonggaInfo.Note = Memo2 ?? string.Empty;
                    }
                }
            }
            catch (Exception) { }
            return lstChanges;
        }

        /// <summary>
        /// Returns true when this row's meter date is at least as late as the stored meter's. In
        /// that case it also clears suyonggaInfo.IsUpdSkip and stamps UpdateSkipReleaseDt with the
        /// current local time as 14 digits in yyyyMMddHHmmss form. With useMeterSn set, the serial
        /// numbers must also match after trimming. A null meterUnitInfo makes its date null, and
        /// string.Compare ranks null below any string, so any non-blank row date then passes the
        /// date test.
        /// </summary>
        public bool IsTaxSystemApplied(ref SuyonggaInfo suyonggaInfo, ref MeterUnitInfo meterUnitInfo, bool useMeterSn)
        {
            // Each side is reduced to one date string by StringUtil.StringMax over its install and
            // transfer dates.
            string maxTaxMeterDt = StringUtil.StringMax(MeterInsDt, MeterTransDt);
            string maxEpMeterDt = StringUtil.StringMax(meterUnitInfo?.MeterInsertDt, meterUnitInfo?.MeterTransDt);
            //전산검침계량기 기물번호와 로봇검침계량기 기물번호 비교
            if (useMeterSn == true)
            {
                // Dates are compared as text, so they order correctly only when both sides use the
                // same fixed-width format. For example, "20230501" against "20230301" gives a
                // positive result and passes, while a blank row date fails in both branches.
                if (string.IsNullOrWhiteSpace(maxTaxMeterDt) == false && string.Compare(maxTaxMeterDt, maxEpMeterDt) >= 0 && MeterSerialNo != null)
                {
                    // Serials are trimmed before comparison, so " AB12 " equals "AB12". A null
                    // stored serial or a null meterUnitInfo never matches, and the method falls
                    // through to false.
                    if (MeterSerialNo.Trim().Equals(meterUnitInfo?.MeterSn?.Trim()))
                    {
                        suyonggaInfo.IsUpdSkip = false;
                        suyonggaInfo.UpdateSkipReleaseDt = DateTime.Now.ToString("yyyyMMddHHmmss");
                        return true;
                    }
                }
            }
            else if (string.IsNullOrWhiteSpace(maxTaxMeterDt) == false && string.Compare(maxTaxMeterDt, maxEpMeterDt) >= 0)
            {
                suyonggaInfo.IsUpdSkip = false;
                suyonggaInfo.UpdateSkipReleaseDt = DateTime.Now.ToString("yyyyMMddHHmmss");
                return true;
            }

            return false;
        }
        /// <summary>
        /// Follows the same pattern as the SuyonggaInfo overload, applied to the meter record.
        /// Entries are tagged SuyonggaChangeType.계량기, and null row values become empty text. Nine
        /// fields are checked, and MeterModel is not among them. Exceptions are swallowed, and
        /// whatever was collected before the failure is returned.
        /// </summary>
        public List<SuyonggaChangeInfo> CheckChanges(ref MeterUnitInfo meterUnitInfo)
        {
            List<SuyonggaChangeInfo> lstChanges = new();
            try
            {
                if (meterUnitInfo != null)
                {
                    if (StringUtil.Compare(meterUnitInfo.UpJongCode, UpJong) != 0)
                    {
                        lstChanges.Add(new SuyonggaChangeInfo(SuyonggaChangeType.계량기, $"업종코드({meterUnitInfo.UpJongCode} -> {UpJong})"));
                        meterUnitInfo.UpJongCode = UpJong ?? "";
                    }
                    if (StringUtil.Compare(meterUnitInfo.JoJungCode, JoJung) != 0)
                    {
                        lstChanges.Add(new SuyonggaChangeInfo(SuyonggaChangeType.계량기, $"조정코드({meterUnitInfo.JoJungCode} -> {JoJung})"));
                        meterUnitInfo.JoJungCode = JoJung ?? "";
                    }
                    if (StringUtil.Compare(meterUnitInfo.MeterGuCode, MeterGuCd) != 0)
                    {
                        lstChanges.Add(new SuyonggaChangeInfo(SuyonggaChangeType.계량기, $"구경({meterUnitInfo.MeterGuCode} -> {MeterGuCd})"));
                        meterUnitInfo.MeterGuCode = MeterGuCd ?? "";
                    }
                    if (StringUtil.Compare(meterUnitInfo.MeterKind, MeterKind) != 0)
                    {
                        lstChanges.Add(new SuyonggaChangeInfo(SuyonggaChangeType.계량기, $"종류({meterUnitInfo.MeterKind} -> {MeterKind})"));
                        meterUnitInfo.MeterKind = MeterKind ?? "";
                    }
                    if (StringUtil.Compare(meterUnitInfo.MeterType, MeterType) != 0)
                    {
                        lstChanges.Add(new SuyonggaChangeInfo(SuyonggaChangeType.계량기, $"타입({meterUnitInfo.MeterType} -> {MeterType})"));
                        meterUnitInfo.MeterType = MeterType ?? "";
                    }
                    if (StringUtil.Compare(meterUnitInfo.MeterSn, MeterSerialNo) != 0)
                    {
                        lstChanges.Add(new SuyonggaChangeInfo(SuyonggaChangeType.계량기, $"기물번호({meterUnitInfo.MeterSn} -> {MeterSerialNo})"));
                        meterUnitInfo.MeterSn = MeterSerialNo ?? "";
                    }
                    if (StringUtil.Compare(meterUnitInfo.MeterInsertDt, MeterInsDt) != 0)
                    {
                        lstChanges.Add(new SuyonggaChangeInfo(SuyonggaChangeType.계량기, $"설치일자({meterUnitInfo.MeterInsertDt} -> {MeterInsDt})"));
                        meterUnitInfo.MeterInsertDt = MeterInsDt ?? "";
                    }
                    if (StringUtil.Compare(meterUnitInfo.MeterTransDt, MeterTransDt) != 0)
                    {
                        lstChanges.Add(new SuyonggaChangeInfo(SuyonggaChangeType.계량기, $"교체일자({meterUnitInfo.MeterTransDt} -> {MeterTransDt})"));
                        meterUnitInfo.MeterTransDt = MeterTransDt ?? "";
                    }
                    if (StringUtil.Compare(meterUnitInfo.MeterExpireDt, MeterExpireDt) != 0)
                    {
                        lstChanges.Add(new SuyonggaChangeInfo(SuyonggaChangeType.계량기, $"만료일자({meterUnitInfo.MeterExpireDt} -> {MeterExpireDt})"));
                        meterUnitInfo.MeterExpireDt = MeterExpireDt ?? "";
                    }
                }
            }
            catch (Exception) { }

            return lstChanges;
        }
        /// <summary>
        /// Joins the five key parts with underscores, and a null part becomes empty text. For
        /// example, "11", "123", null, "A", null gives "11_123__A_".
        /// </summary>
        public string GetPkNumsKey()
        {
            return $"{SuyPk1}_{SuyPk2}_{SuyPk3}_{SuyPk4}_{SuyPk5}";
        }
    }
}
