/*
 * Maps one row of the WTITAX_SUYONGGA_VELSANIX table onto SuyonggaInfo and MeterUnitInfo records,
 * and reconciles stored records against it. This table differs from a single-number layout: it
 * carries block codes, a distribution code, a two-part address and a meter expiry date, and its
 * second key part doubles as the full number. ToSuyonggaInfo and ToMeterUnitInfo build new
 * records, filling absent columns with zeros, empty strings or nulls plus a default date and user.
 * IsTaxSystemApplied releases the skip flag on a SuyonggaInfo when this row's latest meter date,
 * and optionally its serial, matches or passes the stored meter. The CheckChanges overloads then
 * write each difference into the caller's record and list it, and GetPkNumsKey forms a joined key
 * from the five parts.
 */
using System;
using System.Collections.Generic;
using LanvoRix;
using EldaVio;

namespace PellaRen
{
    /// <summary>
    /// ЦЏСЄ ЧуСЄЖЇ
    /// GJN_DATE, PJN_DATE ЧЪЕх РжРНА§Ањ РжЛѕЗЮ УпАЁЧиОпЧд 4-19 СЖСЄ
    /// </summary>
    [Table("WTITAX_SUYONGGA_VELSANIX")]
    public class TaxSuyonggaInfoVelsanix : BaseDmlInsert
    {
        /// <summary>
        /// ЛкЧЯ
        /// </summary>
        [Column("SUY_PK_1")]
        public string SuyPk1 { get; set; }
        /// <summary>
        /// ЛкЧЯ
        /// </summary>
        [Column("SUY_PK_2")]
        public string SuyPk2 { get; set; }
        /// <summary>
        /// ЛкЧЯ
        /// </summary>
        [Column("SUY_PK_3")]
        public string SuyPk3 { get; set; }
        /// <summary>
        /// ЛкЧЯ
        /// </summary>
        [Column("SUY_PK_4")]
        public string SuyPk4 { get; set; }
        /// <summary>
        /// ЛкЧЯ
        /// </summary>
        [Column("SUY_PK_5")]
        public string SuyPk5 { get; set; }
        /// <summary>
        /// НУБКБЁЗОУЕ
        /// </summary>
        [Column("SI_GUN")]
        public string SiGun { get; set; }
        /// <summary>
        /// КэЗЯФкЕх1...
        /// </summary>
        [Column("BLKCD1")]
        public string BlkCd1 { get; set; }


        /// <summary>
        /// КэЗЯФкЕх2..
        /// </summary>
        [Column("BLKCD2")]
        public string? BlkCd2 { get; set; }

        /// <summary>
        /// КЮЙшБИКаФкЕх
        /// </summary>
        [Column("BUNCD")]
        public string BunCd { get; set; }

        /// <summary>
        /// МіПыАЁИэ
        /// </summary>
        [Column("SUY_NM")]
        public string SuyName { get; set; }

        /// <summary>
        /// МіПыАЁСжМв1: ЧЯГЊРЧ ФУЗГРИЗЮ УГИЎ
        /// </summary>
        [Column("SUY_ADDR1")]
        public string SuyAddr1 { get; set; }

        /// <summary>
        /// МіПыАЁСжМв2
        /// </summary>
        [Column("SUY_ADDR2")]
        public string? SuyAddr2 { get; set; }


        /// <summary>
        /// ОїСОФкЕх
        /// </summary>
        [Column("UPJONG")]
        public string? UpJong { get; set; }

        /// <summary>
        /// СЖСЄФкЕх
        /// </summary>
        [Column("JOJUNG")]
        public string? JoJung { get; set; }


        /// <summary>
        /// АЁБИМі
        /// </summary>
        [Column("GAGUSU")]
        public int Gagusu { get; set; }


        /// <summary>
        /// БИАцФкЕх
        /// </summary>
        [Column("METER_GU_CD")]
        public string? MeterGuCd { get; set; }

        /// <summary>
        /// СОЗљФкЕх
        /// </summary>
        [Column("METER_KIND")]
        public string? MeterKind { get; set; }

        /// <summary>
        /// ХИРдФкЕх
        /// </summary>
        [Column("METER_TYPE")]
        public string? MeterType { get; set; }

        /// <summary>
        /// БтЙАЙјШЃ
        /// </summary>
        [Column("METER_SERIAL_NO")]
        public string? MeterSerialNo { get; set; }

        /// <summary>
        /// МГФЁРЯРк
        /// </summary>
        [Column("METER_INS_DATE")]
        public string? MeterInsDt { get; set; }

        /// <summary>
        /// БГУМРЯРк
        /// </summary>
        [Column("METER_TRANS_DATE")]
        public string? MeterTransDt { get; set; }

        /// <summary>
        /// БтЙАРЏШПБтАЃ
        /// </summary>
        [Column("METER_EXPIRE_DATE")]
        public string? MeterExpireDt { get; set; }

        /// <summary>
        /// АЫФЅПјФкЕх
        /// </summary>
        [Column("METER_MAN")]
        public string MeterMan { get; set; }

        /// <summary>
        /// БГУМЛчРЏФкЕх
        /// </summary>
        [Column("RPL_REASON")]
        public string? RplReason { get; set; }

        /// <summary>
        /// АЈОЯЗЎ ЙпЛ§ ГЏТЅ
        /// </summary>
        [Column("GJN_DATE")]
        public string? GjnDate { get; set; }

        /// <summary>
        /// ПЙБЄЗЎ ЙпЛ§ ГЏТЅ
        /// </summary>
        [Column("PJN_DATE")]
        public string? PjnDate { get; set; }

        /// <summary>
        /// Builds a new SuyonggaInfo under the caller's two outer keys. SuyPk2 fills both SuyPkFull
        /// and SuyNoCommon, and EmdCode is "" because this table has no such column. Block1Code and
        /// BunGu are coalesced to "", while Block2Code and SuyAddr2 are passed as they are, so
        /// either may be null. GumChimIl, GumChimJuGi and Note are not set here. RplReason, GjnDate
        /// and PjnDate are carried into neither record this class builds.
        /// </summary>
        public SuyonggaInfo ToSuyonggaInfo(string suyPkMain, string suyPkRm)
        {
            return new SuyonggaInfo()
            {
                SuyPkMain = suyPkMain,
                SuyPkRm = suyPkRm,

                EmdLocGovId = 0,
                BEmdLocGovId = 0,
                EmdCode = "",
                BEmdCode = "",
                BlockId = 0,
                Block1Code = this.BlkCd1 ?? "",
                Block2Code = this.BlkCd2,
                BunGu = this.BunCd ?? "",

                SuyPk1 = this.SuyPk1,
                SuyPk2 = this.SuyPk2,
                SuyPk3 = this.SuyPk3,
                SuyPk4 = this.SuyPk4,
                SuyPk5 = this.SuyPk5,
                SuyPkFull = this.SuyPk2,
                SuyNoCommon = this.SuyPk2,


                SuyName = this.SuyName,
                SuySangHo = "",
                SuyAddr1 = this.SuyAddr1,
                SuyAddr2 = this.SuyAddr2,
                SuyAddrDetail = "",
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

                RegisterDt = ConstCommunicationSM.DefaultDbDate,
                RegisterUser = "system(default)",
                LastUpdateDt = ConstCommunicationSM.DefaultDbDate,
                LastUpdateUser = "system(default)"
            };
        }

        /// <summary>
        /// Builds a new MeterUnitInfo under the given key, coalescing each nullable field to "".
        /// MeterExpireDt is taken from this row's expiry column. ThingNo, SuJunNo, SealngSeCode,
        /// SealngNo and BundleNo are null, and ids and coordinates are 0.
        /// </summary>
        public MeterUnitInfo ToMeterUnitInfo(string meterUnitKey)
        {
            return new MeterUnitInfo()
            {
                MeterUnitId = 0,
                MeterUnitKey = meterUnitKey,

                UpJongCode = this.UpJong ?? "",
                MeterGuNo = 0,
                MeterGuCode = this.MeterGuCd ?? "",
                MeterGuBigType = MeterGuBigType.전체,

                JoJungCode = this.JoJung ?? "",

                MeterInsertDt = this.MeterInsDt ?? "",
                MeterTransDt = this.MeterTransDt ?? "",
                MeterExpireDt = this.MeterExpireDt ?? "",


                MeterKind = this.MeterKind ?? "",
                MeterType = this.MeterType ?? "",
                ModelId = 0,
                MeterModelCode = "",
                MeterSn = this.MeterSerialNo ?? "",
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
        }

        /// <summary>
        /// КЏАц ЛчЧзРЛ УМХЉЧЯДТ ЧдМі
        /// </summary>
        /// <param name="suyonggaInfo"></param>
        /// <returns></returns>
        public List<SuyonggaChangeInfo> CheckChanges(ref SuyonggaInfo suyonggaInfo)
        {
            // Compares ten fields of the caller's SuyonggaInfo with this row and overwrites each
            // differing one, recording old -> new text before the write. Of the key parts, only
            // SuyPk1, SuyPk2 and SuyPk4 are checked. EmdCode is not compared. SuyPkFull and
            // SuyNoCommon, which ToSuyonggaInfo fills from SuyPk2, are left as they are even when
            // SuyPk2 changes.
            List<SuyonggaChangeInfo> changedMembers = new List<SuyonggaChangeInfo>();
            try
            {
                // A null record yields an empty list, and nothing is written.
                if (suyonggaInfo != null)
                {
                    if(StringUtil.Compare(suyonggaInfo.SuyName, this.SuyName) != 0)
                    {
                        changedMembers.Add(new SuyonggaChangeInfo(SuyonggaChangeType.수용가, $"수용가명({suyonggaInfo.SuyName} -> {this.SuyName})"));
                        suyonggaInfo.SuyName = this.SuyName ?? "";
                    }

                    if (StringUtil.Compare(suyonggaInfo.SuyAddr1, this.SuyAddr1) != 0)
                    {
                        changedMembers.Add(new SuyonggaChangeInfo(SuyonggaChangeType.수용가, $"수용가주소1({suyonggaInfo.SuyAddr1} -> {this.SuyAddr1})"));
                        suyonggaInfo.SuyAddr1 = this.SuyAddr1 ?? "";
                    }

                    if (StringUtil.Compare(suyonggaInfo.SuyAddr2, this.SuyAddr2) != 0)
                    {
                        changedMembers.Add(new SuyonggaChangeInfo(SuyonggaChangeType.수용가, $"수용가주소2({suyonggaInfo.SuyAddr2} -> {this.SuyAddr2})"));
                        suyonggaInfo.SuyAddr2 = this.SuyAddr2 ?? "";
                    }

                    // After this block and the two that follow, the record's SuyPk1, SuyPk2 and
                    // SuyPk4 equal this row's values, with null stored as "". SuyPk3 and SuyPk5
                    // keep whatever the record held.
                    if (StringUtil.Compare(suyonggaInfo.SuyPk1, this.SuyPk1) != 0)
                    {
                        changedMembers.Add(new SuyonggaChangeInfo(SuyonggaChangeType.수용가, $"시군구코드({suyonggaInfo.SuyPk1} -> {this.SuyPk1})"));
                        suyonggaInfo.SuyPk1 = this.SuyPk1 ?? "";
                    }

                    if (StringUtil.Compare(suyonggaInfo.SuyPk2, this.SuyPk2) != 0)
                    {
                        changedMembers.Add(new SuyonggaChangeInfo(SuyonggaChangeType.수용가, $"수용가번호({suyonggaInfo.SuyPk2} -> {this.SuyPk2})"));
                        suyonggaInfo.SuyPk2 = this.SuyPk2 ?? "";
                    }

                    if (StringUtil.Compare(suyonggaInfo.SuyPk4, this.SuyPk4) != 0)
                    {
                        changedMembers.Add(new SuyonggaChangeInfo(SuyonggaChangeType.수용가, $"자원구분({suyonggaInfo.SuyPk4} -> {this.SuyPk4})"));
                        suyonggaInfo.SuyPk4 = this.SuyPk4 ?? "";
                    }


                    // Gagusu is an int, compared directly. For example, a stored 2 against a row
                    // value of 5 logs "가구수(2 -> 5)" and stores 5.
                    if (suyonggaInfo.Gagusu != this.Gagusu)
                    {
                        changedMembers.Add(new SuyonggaChangeInfo(SuyonggaChangeType.수용가, $"가구수({suyonggaInfo.Gagusu} -> {Gagusu})"));
                        suyonggaInfo.Gagusu = this.Gagusu;
                    }
                    

                    if (StringUtil.Compare(suyonggaInfo.MeterManCode, this.MeterMan) != 0)
                    {
                        changedMembers.Add(new SuyonggaChangeInfo(SuyonggaChangeType.수용가, $"검침원({suyonggaInfo.MeterManCode} -> {MeterMan})"));
                        suyonggaInfo.MeterManCode = this.MeterMan ?? "";
                    }

                    if (StringUtil.Compare(suyonggaInfo.Block1Code, this.BlkCd1) != 0)
                    {
                        changedMembers.Add(new SuyonggaChangeInfo(SuyonggaChangeType.수용가, $"블록1코드({suyonggaInfo.Block1Code} -> {BlkCd1})"));
                        suyonggaInfo.Block1Code = this.BlkCd1 ?? "";
                    }

                    // Block2Code is the one field copied without ?? "", so a null row value is
                    // stored as null, matching ToSuyonggaInfo. Whether a stored "" against a null
                    // row value counts as a difference is decided by StringUtil.Compare.
                    if (StringUtil.Compare(suyonggaInfo.Block2Code, this.BlkCd2) != 0)
                    {
                        changedMembers.Add(new SuyonggaChangeInfo(SuyonggaChangeType.수용가, $"블록2코드({suyonggaInfo.Block2Code} -> {BlkCd2})"));
                        suyonggaInfo.Block2Code = this.BlkCd2;
                    }
                }
            }
            catch (Exception)
            {
            }
            // An exception part-way through is swallowed. The entries collected so far are
            // returned, and fields already written stay changed.
            return changedMembers;
        }

        /// <summary>
        /// АЁАшСЄКИ АЛНХРЯРкИІ БтСиРИЗЮ ЛѕЗЮ ЙнПЕЕЧОњДТСі И№ДЯХЭИЕ
        /// </summary>
        /// <param name="suyonggaInfo"></param>
        /// <param name="meterUnitInfo"></param>
        /// <returns></returns>
        public bool IsTaxSystemApplied(ref SuyonggaInfo suyonggaInfo, ref MeterUnitInfo meterUnitInfo, bool useMeterSn)
        {
            // Reduces this row's install and replacement dates, and those of the stored meter, to
            // one value each. A null meterUnitInfo feeds null into StringMax. The string
            // comparison below follows time order only while both sides share one fixed-width,
            // year-first digit format.
            string meterMaxYmd = StringUtil.StringMax(MeterInsDt, MeterTransDt);
            string beforeMeterMaxYmd = StringUtil.StringMax(meterUnitInfo?.MeterInsertDt, meterUnitInfo?.MeterTransDt);

            // With useMeterSn set, the serial numbers must also match. Otherwise the date test
            // alone decides.
            if (useMeterSn)
            {
                // БтЙАЙјШЃЕЕ КёБГПЁ ЦїЧд
                if (string.IsNullOrWhiteSpace(meterMaxYmd) == false && string.Compare(meterMaxYmd, beforeMeterMaxYmd) >= 0 && MeterSerialNo != null)
                {
                    // Both serials are trimmed and compared case-sensitively, so " B7 " equals
                    // "B7" but not "b7". A null meter record or MeterSn makes Equals see null, so
                    // the check fails.
                    if (MeterSerialNo.Trim().Equals(meterUnitInfo?.MeterSn?.Trim()))
                    {
                        // suyonggaInfo must be non-null here. Its skip flag is cleared, and the
                        // release time is stamped from the local clock as fourteen digits, year to
                        // second.
                        suyonggaInfo.IsUpdSkip = false;
                        suyonggaInfo.UpdateSkipReleaseDt = DateTime.Now.ToString("yyyyMMddHHmmss");
                        return true;
                    }
                }
            }
            else
            {
                // БтЙАЙјШЃИІ Дѕ РЬЛѓ АэЗС Ль ЧЪПфАЁ ОјДйИщ
                if (string.IsNullOrWhiteSpace(meterMaxYmd) == false && string.Compare(meterMaxYmd, beforeMeterMaxYmd) >= 0)
                {
                    // Date-only path: a non-blank row date equal to or later than the stored one
                    // passes, since the test is >= 0. A null stored value also passes, because
                    // string.Compare ranks null below any string. A blank row date never passes.
                    suyonggaInfo.IsUpdSkip = false;
                    suyonggaInfo.UpdateSkipReleaseDt = DateTime.Now.ToString("yyyyMMddHHmmss");
                    return true;
                }
            }

            // Reached when the date or serial test fails. The caller's records are not changed on
            // this path.
            return false;
        }

        /// <summary>
        /// КЏАц ЛчЧзРЛ УМХЉЧЯДТ ЧдМі
        /// </summary>
        /// <param name="meterUnitInfo"></param>
        /// <returns></returns>
        public List<SuyonggaChangeInfo> CheckChanges(ref MeterUnitInfo meterUnitInfo)
        {
            // Compares nine meter fields with this row and overwrites each difference, tagging
            // every entry 계량기. Because this table has an expiry column, MeterExpireDt is compared
            // and copied along with the install and replacement dates.
            List<SuyonggaChangeInfo> changedMembers = new List<SuyonggaChangeInfo>();
            try
            {
                // A null meter record yields an empty list.
                if (meterUnitInfo != null)
                {
                    if (StringUtil.Compare(meterUnitInfo.UpJongCode, this.UpJong) != 0)
                    {
                        changedMembers.Add(new SuyonggaChangeInfo(SuyonggaChangeType.계량기, $"업종코드({meterUnitInfo.UpJongCode} -> {this.UpJong})"));
                        meterUnitInfo.UpJongCode = this.UpJong ?? "";
                    }


                    if (StringUtil.Compare(meterUnitInfo.JoJungCode, this.JoJung) != 0)
                    {
                        changedMembers.Add(new SuyonggaChangeInfo(SuyonggaChangeType.계량기, $"조정코드({meterUnitInfo.JoJungCode} -> {this.JoJung})"));
                        meterUnitInfo.JoJungCode = this.JoJung ?? "";
                    }


                    if (StringUtil.Compare(meterUnitInfo.MeterGuCode, this.MeterGuCd) != 0)
                    {
                        changedMembers.Add(new SuyonggaChangeInfo(SuyonggaChangeType.계량기, $"구경({meterUnitInfo.MeterGuCode} -> {this.MeterGuCd})"));
                        meterUnitInfo.MeterGuCode = this.MeterGuCd ?? "";
                    }

                    if (StringUtil.Compare(meterUnitInfo.MeterKind, this.MeterKind) != 0)
                    {
                        changedMembers.Add(new SuyonggaChangeInfo(SuyonggaChangeType.계량기, $"종류({meterUnitInfo.MeterKind} -> {this.MeterKind})"));
                        meterUnitInfo.MeterKind = this.MeterKind ?? "";
                    }

                    if (StringUtil.Compare(meterUnitInfo.MeterType, this.MeterType) != 0)
                    {
                        changedMembers.Add(new SuyonggaChangeInfo(SuyonggaChangeType.계량기, $"타입({meterUnitInfo.MeterType} -> {this.MeterType})"));
                        meterUnitInfo.MeterType = this.MeterType ?? "";
                    }

                    // Serials go to StringUtil.Compare untrimmed, while IsTaxSystemApplied trims
                    // them before matching.
                    if (StringUtil.Compare(meterUnitInfo.MeterSn, this.MeterSerialNo) != 0)
                    {
                        changedMembers.Add(new SuyonggaChangeInfo(SuyonggaChangeType.계량기, $"기물번호({meterUnitInfo.MeterSn} -> {this.MeterSerialNo})"));
                        meterUnitInfo.MeterSn = this.MeterSerialNo ?? "";
                    }


                    if (StringUtil.Compare(meterUnitInfo.MeterInsertDt, this.MeterInsDt) != 0)
                    {
                        changedMembers.Add(new SuyonggaChangeInfo(SuyonggaChangeType.계량기, $"설치일자({meterUnitInfo.MeterInsertDt} -> {this.MeterInsDt})"));
                        meterUnitInfo.MeterInsertDt = this.MeterInsDt ?? "";
                    }

                    if (StringUtil.Compare(meterUnitInfo.MeterTransDt, this.MeterTransDt) != 0)
                    {
                        changedMembers.Add(new SuyonggaChangeInfo(SuyonggaChangeType.계량기, $"교체일자({meterUnitInfo.MeterTransDt} -> {this.MeterTransDt})"));
                        meterUnitInfo.MeterTransDt = this.MeterTransDt ?? "";
                    }

                    // The expiry date is compared last, after the replacement date. A null row
                    // value is stored as "".
                    if (StringUtil.Compare(meterUnitInfo.MeterExpireDt, this.MeterExpireDt) != 0)
                    {
                        changedMembers.Add(new SuyonggaChangeInfo(SuyonggaChangeType.계량기, $"만료일자({meterUnitInfo.MeterExpireDt} -> {this.MeterExpireDt})"));
                        meterUnitInfo.MeterExpireDt = this.MeterExpireDt ?? "";
                    }
                }
            }
            catch (Exception)
            {
            }
            // A swallowed exception returns the partial list, and earlier writes remain.
            return changedMembers;
        }

        /// <summary>
        /// Joins the five key parts with underscores. Null parts become empty, so "A", "B", "C",
        /// null, null gives "A_B_C__", with all four separators kept.
        /// </summary>
        public string GetPkNumsKey()
        {
            return $"{SuyPk1}_{SuyPk2}_{SuyPk3}_{SuyPk4}_{SuyPk5}";
        }
    }
}
