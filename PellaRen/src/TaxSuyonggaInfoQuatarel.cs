/*
 * Maps one row of the WTITAX_SUYONGGA_QUATAREL table onto the program's SuyonggaInfo and
 * MeterUnitInfo records, and reconciles existing records against that row. ToSuyonggaInfo and
 * ToMeterUnitInfo build fresh records from the row. Fields the table has no column for are set to
 * zero, empty strings or nulls, and each record gets a default date and user. IsTaxSystemApplied
 * compares the row's latest meter date, and optionally its serial number, with a stored meter
 * record; on a match it clears the skip flag on the SuyonggaInfo. The two CheckChanges overloads
 * copy each differing field from the row into the caller's record and return one entry per
 * difference, while GetPkNumsKey joins the five key parts into one string.
 */
using System;
using System.Collections.Generic;
using LanvoRix;
using EldaVio;

namespace PellaRen
{
    /// <summary>
    /// ТЁКЮАЁ АќИЎ Е№СюХфИЎ - УцСжНУ
    /// </summary>
    [Table("WTITAX_SUYONGGA_QUATAREL")]
    public class TaxSuyonggaInfoQuatarel : BaseDmlInsert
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
        public string SiGun { get;set; }

        /// <summary>
        /// МіПыАЁЙјШЃ: ЛѕСжМвШ­ЙјШЃ
        /// </summary>
        [Column("SUY_NO")]
        public string? SuyNo { get; set; }

        /// <summary>
        /// МіПыАЁИэ
        /// </summary>
        [Column("SUY_NM")]
        public string? SuyName { get; set; }

        /// <summary>
        /// МіПыАЁСжМв: ЧЯГЊРЧ ФУЗГРИЗЮ УГИЎ
        /// </summary>
        [Column("SUY_ADDR")]
        public string? SuyAddr { get; set; }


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
        /// БГУМЛчРЏФкЕх
        /// </summary>
        [Column("REPLACE_REASON")]
        public string? ReplaceReason { get; set; }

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
        /// АЫФЅПјФкЕх
        /// </summary>
        [Column("METER_MAN")]
        public string MeterMan { get; set; }

        /// <summary>
        /// КЙСіУМЕП/РЬЕПЕП
        /// </summary>
        [Column("EMD_CODE")]
        public string? EmdCode { get; set; }



        /// <summary>
        /// Builds a new SuyonggaInfo from this row, with the two outer keys supplied by the caller.
        /// SuyNo fills both SuyPkFull and SuyNoCommon, and the whole address goes into SuyAddr1.
        /// Every id is 0, and block, contact and job-key fields start as "", except Block2Code,
        /// which stays null. GumChimIl is fixed at "10" and GumChimJuGi at 0. The register and
        /// update stamps use ConstCommunicationSM.DefaultDbDate and "system(default)".
        /// </summary>
        public SuyonggaInfo ToSuyonggaInfo(string suyPkMain, string suyPkRm)
        {
            return new SuyonggaInfo()
            {
                SuyPkMain = suyPkMain,
                SuyPkRm = suyPkRm,

                EmdLocGovId = 0,
                BEmdLocGovId = 0,
                EmdCode = this.EmdCode,
                BEmdCode = "",
                BlockId = 0,
                Block1Code = "",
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
                SuyAddr1 = this.SuyAddr,
                SuyAddr2 = "",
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
                Note = "",

                GumChimIl = "10",
                GumChimJuGi = 0,

                RegisterDt = ConstCommunicationSM.DefaultDbDate,
                RegisterUser = "system(default)",
                LastUpdateDt = ConstCommunicationSM.DefaultDbDate,
                LastUpdateUser = "system(default)"
            };

        }

        /// <summary>
        /// Builds a new MeterUnitInfo under the given key. Each nullable source field is coalesced
        /// to "", so none of them reaches the result as null, while ThingNo, SuJunNo, SealngSeCode,
        /// SealngNo and BundleNo are set to null. MeterExpireDt is always "" because this table has
        /// no expiry column, and ReplaceReason is not carried over. Coordinates and model id start
        /// at 0, and MeterGuBigType starts at 전체.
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
                MeterExpireDt = "",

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
        /// АЁАшСЄКИ АЛНХРЯРкИІ БтСиРИЗЮ ЛѕЗЮ ЙнПЕЕЧОњДТСі И№ДЯХЭИЕ
        /// </summary>
        /// <param name="suyonggaInfo"></param>
        /// <param name="meterUnitInfo"></param>
        /// <returns></returns>
        public bool IsTaxSystemApplied(ref SuyonggaInfo suyonggaInfo, ref MeterUnitInfo meterUnitInfo, bool useMeterSn)
        {
            // Reduces the install and replacement dates to one value for this row and one for the
            // stored meter. If meterUnitInfo is null, its dates reach StringMax as null. The two
            // values are then compared as plain strings, which puts them in time order only while
            // both sides use the same fixed-width, year-first digit format.
            string meterMaxYmd = StringUtil.StringMax(MeterInsDt, MeterTransDt);
            string beforeMeterMaxYmd = StringUtil.StringMax(meterUnitInfo?.MeterInsertDt, meterUnitInfo?.MeterTransDt);

            // With useMeterSn set, the row must also carry the same serial number as the stored
            // meter. Without it, the date test alone decides.
            if (useMeterSn)
            {
                // БтЙАЙјШЃЕЕ КёБГПЁ ЦїЧд
                if (string.IsNullOrWhiteSpace(meterMaxYmd) == false && string.Compare(meterMaxYmd, beforeMeterMaxYmd) >= 0 && MeterSerialNo != null)
                {
                    // Both serials are trimmed and then compared exactly, case included, so " A12
                    // " matches "A12" but "a12" does not. A null meterUnitInfo or MeterSn makes
                    // Equals receive null, and the check fails.
                    if (MeterSerialNo.Trim().Equals(meterUnitInfo?.MeterSn?.Trim()))
                    {
                        // suyonggaInfo must be non-null here. On a match its skip flag is cleared
                        // and the release time is stamped from the local clock as fourteen digits,
                        // year down to second.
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
                    // Date-only path: a non-blank row date that is equal to or later than the
                    // stored one releases the skip flag, since the test is >= 0. If the stored
                    // value comes back null, it also passes, because string.Compare ranks null
                    // below any string.
                    suyonggaInfo.IsUpdSkip = false;
                    suyonggaInfo.UpdateSkipReleaseDt = DateTime.Now.ToString("yyyyMMddHHmmss");
                    return true;
                }
            }

            // Reached when the row date is blank or earlier than the stored one, or when the
            // serial test fails. The caller's records are not modified on this path.
            return false;
        }

        /// <summary>
        /// КЏАц ЛчЧзРЛ УМХЉЧЯДТ ЧдМі
        /// </summary>
        /// <param name="suyonggaInfo"></param>
        /// <returns></returns>
        public List<SuyonggaChangeInfo> CheckChanges(ref SuyonggaInfo suyonggaInfo)
        {
            // Compares six fields of the caller's SuyonggaInfo with this row in a fixed order and
            // overwrites each differing one with the row's value, turning nulls into "". Each
            // entry's text is built before the overwrite, so it reads old -> new. For example, a
            // stored Gagusu of 3 against a row value of 4 yields "가구수(3 -> 4)" and sets Gagusu to
            // 4.
            List<SuyonggaChangeInfo> changedMembers = new List<SuyonggaChangeInfo>();
            try
            {
                // A null record yields an empty list, and nothing is written.
                if (suyonggaInfo != null)
                {
                    // SuyPkFull is checked against SuyNo, the same value ToSuyonggaInfo fills it
                    // from. SuyNoCommon, filled from the same value there, is not updated here.
                    if (StringUtil.Compare(suyonggaInfo.SuyPkFull, this.SuyNo) != 0)
                    {
                        changedMembers.Add(new SuyonggaChangeInfo(SuyonggaChangeType.수용가, $"수용가관리번호({suyonggaInfo.SuyPkFull} -> {this.SuyNo})"));
                        suyonggaInfo.SuyPkFull = this.SuyNo ?? "";
                    }

                    if (StringUtil.Compare(suyonggaInfo.SuyName, this.SuyName) != 0)
                    {
                        changedMembers.Add(new SuyonggaChangeInfo(SuyonggaChangeType.수용가, $"수용가명({suyonggaInfo.SuyName} -> {this.SuyName})"));
                        suyonggaInfo.SuyName = this.SuyName ?? "";
                    }

                    if (StringUtil.Compare(suyonggaInfo.SuyAddr1, this.SuyAddr) != 0)
                    {
                        changedMembers.Add(new SuyonggaChangeInfo(SuyonggaChangeType.수용가, $"수용가주소({suyonggaInfo.SuyAddr1} -> {this.SuyAddr})"));
                        suyonggaInfo.SuyAddr1 = this.SuyAddr ?? "";
                    }

                    if (StringUtil.Compare(suyonggaInfo.EmdCode, this.EmdCode) != 0)
                    {
                        changedMembers.Add(new SuyonggaChangeInfo(SuyonggaChangeType.수용가, $"행정동코드({suyonggaInfo.EmdCode} -> {this.EmdCode})"));
                        suyonggaInfo.EmdCode = this.EmdCode ?? "";
                    }
                    else
                    {
                        // When the code is unchanged but non-blank and EmdLocGovId is still 0, an
                        // entry is added without writing any field. The returned list is then
                        // non-empty even though nothing on the record was changed.
                        if (string.IsNullOrWhiteSpace(suyonggaInfo.EmdCode) == false && suyonggaInfo.EmdLocGovId == 0)
                        {
                            changedMembers.Add(new SuyonggaChangeInfo(SuyonggaChangeType.수용가, $"행정동ID SEEK"));
                        }
                    }


                    // Gagusu is an int, so it is compared directly instead of through
                    // StringUtil.Compare.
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
                }
            }
            catch (Exception)
            {
            }
            // An exception part-way through is swallowed. The entries gathered up to that point
            // are returned, and any fields already overwritten stay overwritten.
            return changedMembers;
        }

        /// <summary>
        /// АЁАшСЄКИ АЛНХРЯРкИІ БтСиРИЗЮ ЛѕЗЮ ЙнПЕЕЧОњДТСі И№ДЯХЭИЕ
        /// </summary>
        /// <param name="meterUnitInfo"></param>
        /// <returns></returns>
        public List<SuyonggaChangeInfo> CheckChanges(ref MeterUnitInfo meterUnitInfo)
        {
            // Applies the same compare-record-overwrite steps to the meter record: upjong, jojung,
            // gauge, kind, type, serial, install date and replacement date, each entry tagged 계량기.
            // MeterExpireDt is not compared, in line with ToMeterUnitInfo leaving it "" for this
            // table.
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

                    // Serials here go to StringUtil.Compare as they are, without the Trim that
                    // IsTaxSystemApplied applies before matching them.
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
                }
            }
            catch (Exception)
            {
            }
            // As with the other overload, a swallowed exception returns a partial list, and
            // earlier writes are kept.
            return changedMembers;
        }

        /// <summary>
        /// Joins the five key parts with underscores. A null part becomes empty, so "A", "B", null,
        /// "D", "E" gives "A_B__D_E", and the four separators are always present.
        /// </summary>
        public string GetPkNumsKey()
        {
            return $"{SuyPk1}_{SuyPk2}_{SuyPk3}_{SuyPk4}_{SuyPk5}";
        }
    }
}
