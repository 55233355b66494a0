/*
 * Turns one report column and one maintenance-history record into cell text for that column.
 * CheckColumnByHistoryDic compares the column's name with the display text of each DataColumnType
 * member and picks the first branch that matches. That branch reads the same field from
 * OriginalSuyonggaTotalInfo and from TargetSuyonggaTotalInfo, and labels the two values with the
 * "기준 " and "대상 " prefixes. Dates, counts and enum values are turned into strings along the way,
 * so the caller gets only string keys and string or null values. No state is kept between calls.
 */
using LanvoRix;
using System.Collections.Generic;

namespace NorveVio
{
    public static partial class ExcelConvertManager
    {
        /// <summary>
        /// Returns one entry when the column name matches no branch and two entries when it does,
        /// so a caller that lays out cells from the result must handle either count. A null column
        /// throws at the first ColumnName read. A null item throws only when a branch matches,
        /// because every branch reads item.OriginalSuyonggaTotalInfo with a plain dot, while the
        /// else path never touches item.
        /// </summary>
        public static Dictionary<string, string> CheckColumnByHistoryDic(DataColumnItem column, HistoryByRmUnitMaintenanceDtoViewModel item, MenuType? menu = null)
        {
            // A new dictionary is built on every call, so callers own the result and can change it
            // without affecting later calls.
            Dictionary<string, string> Ret = new Dictionary<string, string>();

            // Branches are tested from top to bottom with ordinal, case-sensitive string equality,
            // and the first match wins. Display text is recomputed for every test, so a name that
            // matches no branch costs 57 calls to GetDisplayAttributeInfo before it reaches the
            // else. A new column type needs a branch here whose display text equals the column's
            // name exactly.
            if (column.ColumnName == DataColumnType.수용가번호.GetDisplayAttributeInfo())
            {
                // Keys are the column's display text with the 기준 prefix for the original snapshot
                // and the 대상 prefix for the target one. Because the prefixes differ, the two Add
                // calls in a branch never collide and never throw for a duplicate key. A null link
                // anywhere in the ?. chain stores a null value instead of throwing.
                Ret.Add("기준 " + DataColumnType.수용가번호.GetDisplayAttributeInfo(), item.OriginalSuyonggaTotalInfo?.SuyonggaInfo?.CustomerNumber);
                Ret.Add("대상 " + DataColumnType.수용가번호.GetDisplayAttributeInfo(), item.TargetSuyonggaTotalInfo?.SuyonggaInfo?.CustomerNumber);
            }
            else if (column.ColumnName == DataColumnType.시군구.GetDisplayAttributeInfo())
            {
                // The city name comes from the snapshot's CityCdInfo rather than SuyonggaInfo, so
                // a snapshot that has customer details but no city code info still yields null
                // here.
                Ret.Add("기준 " + DataColumnType.시군구.GetDisplayAttributeInfo(), item.OriginalSuyonggaTotalInfo?.CityCdInfo?.MstDisplayName);
                Ret.Add("대상 " + DataColumnType.시군구.GetDisplayAttributeInfo(), item.TargetSuyonggaTotalInfo?.CityCdInfo?.MstDisplayName);
            }
            else if (column.ColumnName == DataColumnType.수용가번호.GetDisplayAttributeInfo())
            {
                Ret.Add("기준 " + DataColumnType.수용가번호.GetDisplayAttributeInfo(), item.OriginalSuyonggaTotalInfo?.SuyonggaInfo?.SuyonggaNumber);
                Ret.Add("대상 " + DataColumnType.수용가번호.GetDisplayAttributeInfo(), item.TargetSuyonggaTotalInfo?.SuyonggaInfo?.SuyonggaNumber);
            }
            else if (column.ColumnName == DataColumnType.물건번호.GetDisplayAttributeInfo())
            {
                // ItemNumber is read from MeterUnitInfo, so when a snapshot has no meter unit this
                // value is null while the customer columns for the same record may still be
                // filled.
                Ret.Add("기준 " + DataColumnType.물건번호.GetDisplayAttributeInfo(), item.OriginalSuyonggaTotalInfo?.MeterUnitInfo?.ItemNumber);
                Ret.Add("대상 " + DataColumnType.물건번호.GetDisplayAttributeInfo(), item.TargetSuyonggaTotalInfo?.MeterUnitInfo?.ItemNumber);
            }
            else if (column.ColumnName == DataColumnType.관리번호.GetDisplayAttributeInfo())
            {
                Ret.Add("기준 " + DataColumnType.관리번호.GetDisplayAttributeInfo(), item.OriginalSuyonggaTotalInfo?.SuyonggaInfo?.SuyonggaNumber);
                Ret.Add("대상 " + DataColumnType.관리번호.GetDisplayAttributeInfo(), item.TargetSuyonggaTotalInfo?.SuyonggaInfo?.SuyonggaNumber);
            }
            else if (column.ColumnName == DataColumnType.수용가명.GetDisplayAttributeInfo())
            {
                Ret.Add("기준 " + DataColumnType.수용가명.GetDisplayAttributeInfo(), item.OriginalSuyonggaTotalInfo?.SuyonggaInfo?.SuyName);
                Ret.Add("대상 " + DataColumnType.수용가명.GetDisplayAttributeInfo(), item.TargetSuyonggaTotalInfo?.SuyonggaInfo?.SuyName);
            }
            else if (column.ColumnName == DataColumnType.주소_지번.GetDisplayAttributeInfo())
            {
                // The lot-number address column reads SuyAddr2 and the road-name column below
                // reads SuyAddr1, both straight from SuyonggaInfo with no reformatting.
                Ret.Add("기준 " + DataColumnType.주소_지번.GetDisplayAttributeInfo(), item.OriginalSuyonggaTotalInfo?.SuyonggaInfo?.SuyAddr2);
                Ret.Add("대상 " + DataColumnType.주소_지번.GetDisplayAttributeInfo(), item.TargetSuyonggaTotalInfo?.SuyonggaInfo?.SuyAddr2);
            }
            else if (column.ColumnName == DataColumnType.주소_도로명.GetDisplayAttributeInfo())
            {
                Ret.Add("기준 " + DataColumnType.주소_도로명.GetDisplayAttributeInfo(), item.OriginalSuyonggaTotalInfo?.SuyonggaInfo?.SuyAddr1);
                Ret.Add("대상 " + DataColumnType.주소_도로명.GetDisplayAttributeInfo(), item.TargetSuyonggaTotalInfo?.SuyonggaInfo?.SuyAddr1);
            }
            else if (column.ColumnName == DataColumnType.메모.GetDisplayAttributeInfo())
            {
                Ret.Add("기준 " + DataColumnType.메모.GetDisplayAttributeInfo(), item.OriginalSuyonggaTotalInfo?.SuyonggaInfo?.Note);
                Ret.Add("대상 " + DataColumnType.메모.GetDisplayAttributeInfo(), item.TargetSuyonggaTotalInfo?.SuyonggaInfo?.Note);
            }
            else if (column.ColumnName == DataColumnType.검침원.GetDisplayAttributeInfo())
            {
                Ret.Add("기준 " + DataColumnType.검침원.GetDisplayAttributeInfo(), item.OriginalSuyonggaTotalInfo?.MeterManInfo?.MeterManDisplayName);
                Ret.Add("대상 " + DataColumnType.검침원.GetDisplayAttributeInfo(), item.TargetSuyonggaTotalInfo?.MeterManInfo?.MeterManDisplayName);
            }
            else if (column.ColumnName == DataColumnType.구역.GetDisplayAttributeInfo())
            {
                // 구역 is filled from LocGovCodeInfo.LocGovName, while 블록 and 소규모구역 below read
                // BlockDisplayName from BlockInfo and from SmallBlockInfo. Each of these three
                // columns depends only on its own object.
                Ret.Add("기준 " + DataColumnType.구역.GetDisplayAttributeInfo(), item.OriginalSuyonggaTotalInfo?.LocGovCodeInfo?.LocGovName);
                Ret.Add("대상 " + DataColumnType.구역.GetDisplayAttributeInfo(), item.TargetSuyonggaTotalInfo?.LocGovCodeInfo?.LocGovName);
            }
            else if (column.ColumnName == DataColumnType.블록.GetDisplayAttributeInfo())
            {
                Ret.Add("기준 " + DataColumnType.블록.GetDisplayAttributeInfo(), item.OriginalSuyonggaTotalInfo?.BlockInfo?.BlockDisplayName);
                Ret.Add("대상 " + DataColumnType.블록.GetDisplayAttributeInfo(), item.TargetSuyonggaTotalInfo?.BlockInfo?.BlockDisplayName);
            }
            else if (column.ColumnName == DataColumnType.소규모구역.GetDisplayAttributeInfo())
            {
                Ret.Add("기준 " + DataColumnType.소규모구역.GetDisplayAttributeInfo(), item.OriginalSuyonggaTotalInfo?.SmallBlockInfo?.BlockDisplayName);
                Ret.Add("대상 " + DataColumnType.소규모구역.GetDisplayAttributeInfo(), item.TargetSuyonggaTotalInfo?.SmallBlockInfo?.BlockDisplayName);
            }
            else if (column.ColumnName == DataColumnType.사업_계량기.GetDisplayAttributeInfo())
            {
                // ProjectName here comes from ProjectCompanyInfoByMeterUnit. The 건물용도 branch
                // further down reads ProjectName from ProjectCompanyInfo instead, so the two
                // columns can differ for the same snapshot.
                Ret.Add("기준 " + DataColumnType.사업_계량기.GetDisplayAttributeInfo(), item.OriginalSuyonggaTotalInfo?.ProjectCompanyInfoByMeterUnit?.ProjectName);
                Ret.Add("대상 " + DataColumnType.사업_계량기.GetDisplayAttributeInfo(), item.TargetSuyonggaTotalInfo?.ProjectCompanyInfoByMeterUnit?.ProjectName);
            }
            else if (column.ColumnName == DataColumnType.계량기번호.GetDisplayAttributeInfo())
            {
                Ret.Add("기준 " + DataColumnType.계량기번호.GetDisplayAttributeInfo(), item.OriginalSuyonggaTotalInfo?.MeterUnitInfo?.MeterSerialNumber);
                Ret.Add("대상 " + DataColumnType.계량기번호.GetDisplayAttributeInfo(), item.TargetSuyonggaTotalInfo?.MeterUnitInfo?.MeterSerialNumber);
            }
            else if (column.ColumnName == DataColumnType.계량기번호.GetDisplayAttributeInfo())
            {
                Ret.Add("기준 " + DataColumnType.계량기번호.GetDisplayAttributeInfo(), item.OriginalSuyonggaTotalInfo?.MeterUnitInfo?.MeterSerialNumber);
                Ret.Add("대상 " + DataColumnType.계량기번호.GetDisplayAttributeInfo(), item.TargetSuyonggaTotalInfo?.MeterUnitInfo?.MeterSerialNumber);
            }
            else if (column.ColumnName == DataColumnType.수전번호.GetDisplayAttributeInfo())
            {
                Ret.Add("기준 " + DataColumnType.수전번호.GetDisplayAttributeInfo(), item.OriginalSuyonggaTotalInfo?.MeterUnitInfo?.FaucetNumberDisplay);
                Ret.Add("대상 " + DataColumnType.수전번호.GetDisplayAttributeInfo(), item.TargetSuyonggaTotalInfo?.MeterUnitInfo?.FaucetNumberDisplay);
            }
            else if (column.ColumnName == DataColumnType.형식.GetDisplayAttributeInfo())
            {
                Ret.Add("기준 " + DataColumnType.형식.GetDisplayAttributeInfo(), item.OriginalSuyonggaTotalInfo?.MeterUnitInfo?.MeterType);
                Ret.Add("대상 " + DataColumnType.형식.GetDisplayAttributeInfo(), item.TargetSuyonggaTotalInfo?.MeterUnitInfo?.MeterType);
            }
            else if (column.ColumnName == DataColumnType.종류.GetDisplayAttributeInfo())
            {
                Ret.Add("기준 " + DataColumnType.종류.GetDisplayAttributeInfo(), item.OriginalSuyonggaTotalInfo?.MeterUnitInfo?.MeterType);
                Ret.Add("대상 " + DataColumnType.종류.GetDisplayAttributeInfo(), item.TargetSuyonggaTotalInfo?.MeterUnitInfo?.MeterType);
            }
            else if (column.ColumnName == DataColumnType.계량기구분.GetDisplayAttributeInfo())
            {
                Ret.Add("기준 " + DataColumnType.계량기구분.GetDisplayAttributeInfo(), item.OriginalSuyonggaTotalInfo?.MeterUnitInfo?.MeterKind);
                Ret.Add("대상 " + DataColumnType.계량기구분.GetDisplayAttributeInfo(), item.TargetSuyonggaTotalInfo?.MeterUnitInfo?.MeterKind);
            }
            else if (column.ColumnName == DataColumnType.계량기타입.GetDisplayAttributeInfo())
            {
                Ret.Add("기준 " + DataColumnType.계량기타입.GetDisplayAttributeInfo(), item.OriginalSuyonggaTotalInfo?.MeterUnitInfo?.MeterKind);
                Ret.Add("대상 " + DataColumnType.계량기타입.GetDisplayAttributeInfo(), item.TargetSuyonggaTotalInfo?.MeterUnitInfo?.MeterKind);
            }
            else if (column.ColumnName == DataColumnType.구경.GetDisplayAttributeInfo())
            {
                // Caliber is read from MeterCaliberInfo rather than MeterUnitInfo, so it is null
                // whenever that separate object is missing, even if the meter unit itself is
                // present.
                Ret.Add("기준 " + DataColumnType.구경.GetDisplayAttributeInfo(), item.OriginalSuyonggaTotalInfo?.MeterCaliberInfo?.MeterCaliberName);
                Ret.Add("대상 " + DataColumnType.구경.GetDisplayAttributeInfo(), item.TargetSuyonggaTotalInfo?.MeterCaliberInfo?.MeterCaliberName);
            }
            else if (column.ColumnName == DataColumnType.급수전상태.GetDisplayAttributeInfo())
            {
                Ret.Add("기준 " + DataColumnType.급수전상태.GetDisplayAttributeInfo(), item.OriginalSuyonggaTotalInfo?.MeterUnitInfo?.CalibrationCode);
                Ret.Add("대상 " + DataColumnType.급수전상태.GetDisplayAttributeInfo(), item.TargetSuyonggaTotalInfo?.MeterUnitInfo?.CalibrationCode);
            }
            else if (column.ColumnName == DataColumnType.조정코드.GetDisplayAttributeInfo())
            {
                Ret.Add("기준 " + DataColumnType.조정코드.GetDisplayAttributeInfo(), item.OriginalSuyonggaTotalInfo?.MeterUnitInfo?.CalibrationCode);
                Ret.Add("대상 " + DataColumnType.조정코드.GetDisplayAttributeInfo(), item.TargetSuyonggaTotalInfo?.MeterUnitInfo?.CalibrationCode);
            }
            else if (column.ColumnName == DataColumnType.업종.GetDisplayAttributeInfo())
            {
                Ret.Add("기준 " + DataColumnType.업종.GetDisplayAttributeInfo(), item.OriginalSuyonggaTotalInfo?.MeterUnitInfo?.BusinessSectorCode);
                Ret.Add("대상 " + DataColumnType.업종.GetDisplayAttributeInfo(), item.TargetSuyonggaTotalInfo?.MeterUnitInfo?.BusinessSectorCode);
            }
            else if (column.ColumnName == DataColumnType.제조사.GetDisplayAttributeInfo())
            {
                Ret.Add("기준 " + DataColumnType.제조사.GetDisplayAttributeInfo(), item.OriginalSuyonggaTotalInfo?.MeterModelInfo?.ModelName);
                Ret.Add("대상 " + DataColumnType.제조사.GetDisplayAttributeInfo(), item.TargetSuyonggaTotalInfo?.MeterModelInfo?.ModelName);
            }
            else if (column.ColumnName == DataColumnType.제작회사.GetDisplayAttributeInfo())
            {
                Ret.Add("기준 " + DataColumnType.제작회사.GetDisplayAttributeInfo(), item.OriginalSuyonggaTotalInfo?.MeterModelInfo?.ModelName);
                Ret.Add("대상 " + DataColumnType.제작회사.GetDisplayAttributeInfo(), item.TargetSuyonggaTotalInfo?.MeterModelInfo?.ModelName);
            }
            else if (column.ColumnName == DataColumnType.계량기업체_AS.GetDisplayAttributeInfo())
            {
                Ret.Add("기준 " + DataColumnType.계량기업체_AS.GetDisplayAttributeInfo(), item.OriginalSuyonggaTotalInfo?.MeterUnitAsCompanyInfo?.CompanyName);
                Ret.Add("대상 " + DataColumnType.계량기업체_AS.GetDisplayAttributeInfo(), item.TargetSuyonggaTotalInfo?.MeterUnitAsCompanyInfo?.CompanyName);
            }
            else if (column.ColumnName == DataColumnType.유효년월.GetDisplayAttributeInfo())
            {
                // MeterExpireDate goes into the dictionary unchanged, so it must already be a
                // string. No date formatting is applied here, unlike the transfer and install
                // dates in the next branch.
                Ret.Add("기준 " + DataColumnType.유효년월.GetDisplayAttributeInfo(), item.OriginalSuyonggaTotalInfo?.MeterUnitInfo?.MeterExpireDate);
                Ret.Add("대상 " + DataColumnType.유효년월.GetDisplayAttributeInfo(), item.TargetSuyonggaTotalInfo?.MeterUnitInfo?.MeterExpireDate);
            }
            else if (column.ColumnName == DataColumnType.계량기교체일_죄종_최초.GetDisplayAttributeInfo())
            {
                // Builds a two-line cell: the transfer date as year-month, a space and a newline,
                // then the install date in parentheses. With a transfer on 2021-03-15 and an
                // install on 2019-07-02, the value is "2021-03 \n (최초:2019-07-02)". If the
                // snapshot or its MeterUnitInfo is null, both ?. chains yield null, concatenation
                // treats them as empty, and the value becomes " \n (최초:)" rather than null.
                Ret.Add("기준 " + DataColumnType.계량기교체일_죄종_최초.GetDisplayAttributeInfo(),
                    item.OriginalSuyonggaTotalInfo?.MeterUnitInfo?.MeterTransferDate.ToString("yyyy-MM") +
                    " \n (최초:" + item.OriginalSuyonggaTotalInfo?.MeterUnitInfo?.MeterInstallDate.ToString("yyyy-MM-dd") + ")");
                // The target side uses the same format, so both cells always contain the newline
                // and the parenthesised label, even when one snapshot lacks meter data.
                Ret.Add("대상 " + DataColumnType.계량기교체일_죄종_최초.GetDisplayAttributeInfo(),
                    item.TargetSuyonggaTotalInfo?.MeterUnitInfo?.MeterTransferDate.ToString("yyyy-MM") +
                    " \n (최초:" + item.TargetSuyonggaTotalInfo?.MeterUnitInfo?.MeterInstallDate.ToString("yyyy-MM-dd") + ")");
            }
            else if (column.ColumnName == DataColumnType.계량기위치.GetDisplayAttributeInfo())
            {
                // The note text is passed through RemovePUA before it is stored, unlike the 메모
                // branch, which stores the same Note field unchanged. RemovePUA therefore receives
                // null when the snapshot or its SuyonggaInfo is missing.
                Ret.Add("기준 " + DataColumnType.계량기위치.GetDisplayAttributeInfo(), ExcelConvertManager.RemovePUA(item
                    .OriginalSuyonggaTotalInfo?.SuyonggaInfo?.Note));
                Ret.Add("대상 " + DataColumnType.계량기위치.GetDisplayAttributeInfo(), ExcelConvertManager.RemovePUA(item
                    .TargetSuyonggaTotalInfo?.SuyonggaInfo?.Note));
            }
            else if (column.ColumnName == DataColumnType.정례일.GetDisplayAttributeInfo())
            {
                // MeteringDay is stored as it is, so its type must already be string.
                Ret.Add("기준 " + DataColumnType.정례일.GetDisplayAttributeInfo(), item.OriginalSuyonggaTotalInfo?.SuyonggaInfo?.MeteringDay);
                Ret.Add("대상 " + DataColumnType.정례일.GetDisplayAttributeInfo(), item.TargetSuyonggaTotalInfo?.SuyonggaInfo?.MeteringDay);
            }
            else if (column.ColumnName == DataColumnType.검침주기.GetDisplayAttributeInfo())
            {
                // The enum-valued MeterPeriod is turned into its display text. When the snapshot
                // or SuyonggaInfo is null, the whole chain is skipped, including the
                // GetDisplayAttributeInfo call, and the value is null.
                Ret.Add("기준 " + DataColumnType.검침주기.GetDisplayAttributeInfo(), item
                    .OriginalSuyonggaTotalInfo?.SuyonggaInfo?.MeterPeriod.GetDisplayAttributeInfo());
                Ret.Add("대상 " + DataColumnType.검침주기.GetDisplayAttributeInfo(), item
                    .TargetSuyonggaTotalInfo?.SuyonggaInfo?.MeterPeriod.GetDisplayAttributeInfo());
            }
            else if (column.ColumnName == DataColumnType.건물용도.GetDisplayAttributeInfo())
            {
                Ret.Add("기준 " + DataColumnType.건물용도.GetDisplayAttributeInfo(), item
                    .OriginalSuyonggaTotalInfo?.ProjectCompanyInfo?.ProjectName);
                Ret.Add("대상 " + DataColumnType.건물용도.GetDisplayAttributeInfo(), item
                    .TargetSuyonggaTotalInfo?.ProjectCompanyInfo?.ProjectName);
            }
            else if (column.ColumnName == DataColumnType.설치현황.GetDisplayAttributeInfo())
            {
                // Follows the same pattern as 검침주기: BuildStatus is converted to display text only
                // when both the snapshot and its SuyonggaInfo exist.
                Ret.Add("기준 " + DataColumnType.설치현황.GetDisplayAttributeInfo(), item
                    .OriginalSuyonggaTotalInfo?.SuyonggaInfo?.BuildStatus.GetDisplayAttributeInfo());
                Ret.Add("대상 " + DataColumnType.설치현황.GetDisplayAttributeInfo(), item
                    .TargetSuyonggaTotalInfo?.SuyonggaInfo?.BuildStatus.GetDisplayAttributeInfo());
            }
            else if (column.ColumnName == DataColumnType.단말기업체_구축사.GetDisplayAttributeInfo())
            {
                // This branch and the 건물용도 branch above both read ProjectCompanyInfo, taking
                // BuildCompanyName here and ProjectName there.
                Ret.Add("기준 " + DataColumnType.단말기업체_구축사.GetDisplayAttributeInfo(), item
                    .OriginalSuyonggaTotalInfo?.ProjectCompanyInfo?.BuildCompanyName);
                Ret.Add("대상 " + DataColumnType.단말기업체_구축사.GetDisplayAttributeInfo(), item
                    .TargetSuyonggaTotalInfo?.ProjectCompanyInfo?.BuildCompanyName);
            }
            else if (column.ColumnName == DataColumnType.단말기업체_제조사.GetDisplayAttributeInfo())
            {
                // The terminal manufacturer comes from CompanyTypeDtoInfo, while 단말기업체_AS below
                // reads AsCompanyName from ProjectSuyonggaInfo. The three terminal-company columns
                // thus draw on three different objects in the snapshot.
                Ret.Add("기준 " + DataColumnType.단말기업체_제조사.GetDisplayAttributeInfo(), item
                    .OriginalSuyonggaTotalInfo?.CompanyTypeDtoInfo?.CompanyName);
                Ret.Add("대상 " + DataColumnType.단말기업체_제조사.GetDisplayAttributeInfo(), item
                    .TargetSuyonggaTotalInfo?.CompanyTypeDtoInfo?.CompanyName);
            }
            else if (column.ColumnName == DataColumnType.단말기업체_AS.GetDisplayAttributeInfo())
            {
                Ret.Add("기준 " + DataColumnType.단말기업체_AS.GetDisplayAttributeInfo(), item
                    .OriginalSuyonggaTotalInfo?.ProjectSuyonggaInfo?.AsCompanyName);
                Ret.Add("대상 " + DataColumnType.단말기업체_AS.GetDisplayAttributeInfo(), item
                    .TargetSuyonggaTotalInfo?.ProjectSuyonggaInfo?.AsCompanyName);
            }
            else if (column.ColumnName == DataColumnType.단말기타입.GetDisplayAttributeInfo())
            {
                // DisplayType on RemoteUnitInfo is converted to display text. A snapshot without
                // RemoteUnitInfo yields null here, as it does for 일련번호, IMEI_UUID,
                // DEVICE_LOGGER_KEY and CTN further down.
                Ret.Add("기준 " + DataColumnType.단말기타입.GetDisplayAttributeInfo(), item
                    .OriginalSuyonggaTotalInfo?.RemoteUnitInfo?.DisplayType.GetDisplayAttributeInfo());
                Ret.Add("대상 " + DataColumnType.단말기타입.GetDisplayAttributeInfo(), item
                    .TargetSuyonggaTotalInfo?.RemoteUnitInfo?.DisplayType.GetDisplayAttributeInfo());
            }
            else if (column.ColumnName == DataColumnType.통신타입.GetDisplayAttributeInfo())
            {
                // The communication type, and the protocol type in the 프로토콜 branch, both come from
                // CompanyInfoDtoInfo rather than RemoteUnitInfo, so they follow that company
                // object and not the terminal record.
                Ret.Add("기준 " + DataColumnType.통신타입.GetDisplayAttributeInfo(), item
                    .OriginalSuyonggaTotalInfo?.CompanyInfoDtoInfo?.IspCommType.GetDisplayAttributeInfo());
                Ret.Add("대상 " + DataColumnType.통신타입.GetDisplayAttributeInfo(), item
                    .TargetSuyonggaTotalInfo?.CompanyInfoDtoInfo?.IspCommType.GetDisplayAttributeInfo());
            }
            else if (column.ColumnName == DataColumnType.일련번호.GetDisplayAttributeInfo())
            {
                Ret.Add("기준 " + DataColumnType.일련번호.GetDisplayAttributeInfo(), item
                    .OriginalSuyonggaTotalInfo?.RemoteUnitInfo?.SerialNumber);
                Ret.Add("대상 " + DataColumnType.일련번호.GetDisplayAttributeInfo(), item
                    .TargetSuyonggaTotalInfo?.RemoteUnitInfo?.SerialNumber);
            }
            else if (column.ColumnName == DataColumnType.프로토콜.GetDisplayAttributeInfo())
            {
                Ret.Add("기준 " + DataColumnType.프로토콜.GetDisplayAttributeInfo(), item
                    .OriginalSuyonggaTotalInfo?.CompanyInfoDtoInfo?.ProtocolType.GetDisplayAttributeInfo());
                Ret.Add("대상 " + DataColumnType.프로토콜.GetDisplayAttributeInfo(), item
                    .TargetSuyonggaTotalInfo?.CompanyInfoDtoInfo?.ProtocolType.GetDisplayAttributeInfo());
            }
            else if (column.ColumnName == DataColumnType.IMEI_UUID.GetDisplayAttributeInfo())
            {
                Ret.Add("기준 " + DataColumnType.IMEI_UUID.GetDisplayAttributeInfo(), item
                    .OriginalSuyonggaTotalInfo?.RemoteUnitInfo?.ImeiUuid);
                Ret.Add("대상 " + DataColumnType.IMEI_UUID.GetDisplayAttributeInfo(), item
                    .TargetSuyonggaTotalInfo?.RemoteUnitInfo?.ImeiUuid);
            }
            else if (column.ColumnName == DataColumnType.단말기설치일시.GetDisplayAttributeInfo())
            {
                // The nullable install date goes through a new DateTimeToStringConverter with the
                // DATE_YMD2 format type. The interpolated string turns whatever Convert returns
                // into text, and a null result becomes an empty string, so this value is never
                // null.
                Ret.Add("기준 " + DataColumnType.단말기설치일시.GetDisplayAttributeInfo(), $"{
                    new FensaTia.DateTimeToStringConverter().Convert(
                    item.OriginalSuyonggaTotalInfo?.SuyonggaInfo?.RemoteUnitInstallDate,
                    null, DateTimeType.DATE_YMD2, null)}");
                Ret.Add("대상 " + DataColumnType.단말기설치일시.GetDisplayAttributeInfo(), $"{
                    new FensaTia.DateTimeToStringConverter().Convert(
                    item.TargetSuyonggaTotalInfo?.SuyonggaInfo?.RemoteUnitInstallDate,
                    null, DateTimeType.DATE_YMD2, null)}");
            }
            else if (column.ColumnName == DataColumnType.특이사항.GetDisplayAttributeInfo())
            {
                // Both special-note columns read HistoryBySuyonggaMaintenance on each snapshot:
                // this one takes the display name of the note index, and 특이내용 takes the note text
                // itself.
                Ret.Add("기준 " + DataColumnType.특이사항.GetDisplayAttributeInfo(), item
                    .OriginalSuyonggaTotalInfo?.HistoryBySuyonggaMaintenance?.MngNoteIndexDisplayName);
                Ret.Add("대상 " + DataColumnType.특이사항.GetDisplayAttributeInfo(), item
                    .TargetSuyonggaTotalInfo?.HistoryBySuyonggaMaintenance?.MngNoteIndexDisplayName);
            }
            else if (column.ColumnName == DataColumnType.특이내용.GetDisplayAttributeInfo())
            {
                Ret.Add("기준 " + DataColumnType.특이내용.GetDisplayAttributeInfo(), item.OriginalSuyonggaTotalInfo?.HistoryBySuyonggaMaintenance?.MngNote);
                Ret.Add("대상 " + DataColumnType.특이내용.GetDisplayAttributeInfo(), item.TargetSuyonggaTotalInfo?.HistoryBySuyonggaMaintenance?.MngNote);
            }
            else if (column.ColumnName == DataColumnType.DEVICE_LOGGER_KEY.GetDisplayAttributeInfo())
            {
                Ret.Add("기준 " + DataColumnType.DEVICE_LOGGER_KEY.GetDisplayAttributeInfo(), item.OriginalSuyonggaTotalInfo?.RemoteUnitInfo?.DeviceLoggerKey);
                Ret.Add("대상 " + DataColumnType.DEVICE_LOGGER_KEY.GetDisplayAttributeInfo(), item.TargetSuyonggaTotalInfo?.RemoteUnitInfo?.DeviceLoggerKey);
            }
            else if (column.ColumnName == DataColumnType.CTN.GetDisplayAttributeInfo())
            {
                Ret.Add("기준 " + DataColumnType.CTN.GetDisplayAttributeInfo(), item.OriginalSuyonggaTotalInfo?.RemoteUnitInfo?.Ctn);
                Ret.Add("대상 " + DataColumnType.CTN.GetDisplayAttributeInfo(), item.TargetSuyonggaTotalInfo?.RemoteUnitInfo?.Ctn);
            }
            else if (column.ColumnName == DataColumnType.단말기작업자.GetDisplayAttributeInfo())
            {
                // The worker name is read one level deeper, through
                // ProjectSuyonggaInfo.RmUnitUserInfo, so a missing user object yields null even
                // when the project link exists.
                Ret.Add("기준 " + DataColumnType.단말기작업자.GetDisplayAttributeInfo(), item
                    .OriginalSuyonggaTotalInfo?.ProjectSuyonggaInfo?.RmUnitUserInfo?.UserName);
                Ret.Add("대상 " + DataColumnType.단말기작업자.GetDisplayAttributeInfo(), item
                    .TargetSuyonggaTotalInfo?.ProjectSuyonggaInfo?.RmUnitUserInfo?.UserName);
            }
            else if (column.ColumnName == DataColumnType.가구수.GetDisplayAttributeInfo())
            {
                // HouseholdCount is formatted with "n0", which adds group separators and no
                // decimals: 1234 becomes "1,234" under a culture that uses commas, and the current
                // culture decides the separator. A broken ?. chain stores null.
                Ret.Add("기준 " + DataColumnType.가구수.GetDisplayAttributeInfo(), item.OriginalSuyonggaTotalInfo?.SuyonggaInfo?.HouseholdCount.ToString("n0"));
                Ret.Add("대상 " + DataColumnType.가구수.GetDisplayAttributeInfo(), item.TargetSuyonggaTotalInfo?.SuyonggaInfo?.HouseholdCount.ToString("n0"));
            }
            else if (column.ColumnName == DataColumnType.하자만료일시_계량기.GetDisplayAttributeInfo())
            {
                // Defect-expiry dates use the same converter and DATE_YMD2 format as 단말기설치일시. This
                // branch reads the meter unit's date and the next branch reads the remote unit's
                // date, and each comes out as a non-null string.
                Ret.Add("기준 " + DataColumnType.하자만료일시_계량기.GetDisplayAttributeInfo(), $"{new FensaTia.DateTimeToStringConverter()
                    .Convert(item.OriginalSuyonggaTotalInfo?.MeterUnitInfo?.DefectExpirationDate, null, DateTimeType.DATE_YMD2, null)}");
                Ret.Add("대상 " + DataColumnType.하자만료일시_계량기.GetDisplayAttributeInfo(), $"{new FensaTia.DateTimeToStringConverter()
                    .Convert(item.TargetSuyonggaTotalInfo?.MeterUnitInfo?.DefectExpirationDate, null, DateTimeType.DATE_YMD2, null)}");
            }
            else if (column.ColumnName == DataColumnType.하자만료일시_단말기.GetDisplayAttributeInfo())
            {
                Ret.Add("기준 " + DataColumnType.하자만료일시_단말기.GetDisplayAttributeInfo(), $"{new FensaTia.DateTimeToStringConverter()
                    .Convert(item.OriginalSuyonggaTotalInfo?.RemoteUnitInfo?.DefectExpirationDate, null, DateTimeType.DATE_YMD2, null)}");
                Ret.Add("대상 " + DataColumnType.하자만료일시_단말기.GetDisplayAttributeInfo(), $"{new FensaTia.DateTimeToStringConverter()
                    .Convert(item.TargetSuyonggaTotalInfo?.RemoteUnitInfo?.DefectExpirationDate, null, DateTimeType.DATE_YMD2, null)}");
            }
            else if (column.ColumnName == DataColumnType.하자만료일시_단말기_적용.GetDisplayAttributeInfo())
            {
                // Appends the apply type in parentheses after the converted date. The
                // interpolation prints a null type as nothing, so a missing RemoteUnitInfo still
                // gives a value that ends in "()" after whatever the converter returns for null.
                Ret.Add("기준 " + DataColumnType.하자만료일시_단말기_적용.GetDisplayAttributeInfo(), $"{new FensaTia.DateTimeToStringConverter()
                    .Convert(item.OriginalSuyonggaTotalInfo?.RemoteUnitInfo?.DefectExpirationDateByApply, null, DateTimeType.DATE_YMD2, null)}({
                        item.OriginalSuyonggaTotalInfo?.RemoteUnitInfo?.DefectExpirationDateByApplyType})");
                // The target side uses the same layout, so both cells carry the parentheses even
                // when only one snapshot has a remote unit.
                Ret.Add("대상 " + DataColumnType.하자만료일시_단말기_적용.GetDisplayAttributeInfo(), $"{new FensaTia.DateTimeToStringConverter()
                    .Convert(item.TargetSuyonggaTotalInfo?.RemoteUnitInfo?.DefectExpirationDateByApply, null, DateTimeType.DATE_YMD2, null)}({
                        item.TargetSuyonggaTotalInfo?.RemoteUnitInfo?.DefectExpirationDateByApplyType})");
            }
            else if (column.ColumnName == DataColumnType.전화_집.GetDisplayAttributeInfo())
            {
                // Home and mobile numbers come from the Display variants on SuyonggaInfo and are
                // stored without further change.
                Ret.Add("기준 " + DataColumnType.전화_집.GetDisplayAttributeInfo(), item.OriginalSuyonggaTotalInfo?.SuyonggaInfo?.SuyTelNoDisplay);
                Ret.Add("대상 " + DataColumnType.전화_집.GetDisplayAttributeInfo(), item.TargetSuyonggaTotalInfo?.SuyonggaInfo?.SuyTelNoDisplay);
            }
            else if (column.ColumnName == DataColumnType.전화_휴대폰.GetDisplayAttributeInfo())
            {
                Ret.Add("기준 " + DataColumnType.전화_휴대폰.GetDisplayAttributeInfo(), item.OriginalSuyonggaTotalInfo?.SuyonggaInfo?.SuyPhoneNoDisplay);
                Ret.Add("대상 " + DataColumnType.전화_휴대폰.GetDisplayAttributeInfo(), item.TargetSuyonggaTotalInfo?.SuyonggaInfo?.SuyPhoneNoDisplay);
            }
            else if (column.ColumnName == DataColumnType.기기상태.GetDisplayAttributeInfo())
            {
                // AssetStatus is converted to display text only when RemoteUnitInfo exists;
                // otherwise null is stored.
                Ret.Add("기준 " + DataColumnType.기기상태.GetDisplayAttributeInfo(), item.OriginalSuyonggaTotalInfo?.RemoteUnitInfo?.AssetStatus.GetDisplayAttributeInfo());
                Ret.Add("대상 " + DataColumnType.기기상태.GetDisplayAttributeInfo(), item.TargetSuyonggaTotalInfo?.RemoteUnitInfo?.AssetStatus.GetDisplayAttributeInfo());
            }
            else if (column.ColumnName == DataColumnType.계량기작업상태.GetDisplayAttributeInfo())
            {
                // Reads MeterStatus from each snapshot's HistoryByMeterUnitMaintenance. Unlike the
                // other branches, it replaces a null result with an empty string, so this column
                // never stores null.
                Ret.Add("기준 " + DataColumnType.계량기작업상태.GetDisplayAttributeInfo(), item.OriginalSuyonggaTotalInfo?.HistoryByMeterUnitMaintenance?.MeterStatus.GetDisplayAttributeInfo() ?? "");
                Ret.Add("대상 " + DataColumnType.계량기작업상태.GetDisplayAttributeInfo(), item.TargetSuyonggaTotalInfo?.HistoryByMeterUnitMaintenance?.MeterStatus.GetDisplayAttributeInfo() ?? "");
            }
            else Ret.Add(column.ColumnName, string.Empty);

            // The dictionary is never empty, because every path adds at least one entry.
            return Ret;
        }
    }
}
