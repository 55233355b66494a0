/*
 * Turns one export column and one SuyonggaTotalInfoDtoViewModel row into a one-entry dictionary
 * that holds that column's cell text. CheckColumnByDic compares the column's ColumnName with the
 * NAME display attribute of each DataColumnType member in turn. On the first match it reads the
 * value from one of the nested info objects on the row. Some branches format the value before
 * storing it: dates go through DateTimeToStringConverter, some fields through their own NAME
 * display attribute, and one number through a format string. A column that matches no member still
 * gets an entry with an empty value, so each call returns exactly one entry.
 */
using System.Collections.Generic;
using LanvoRix;
using FensaTia;

namespace NorveVio;

public static partial class ExcelConvertManager
{
    /// <summary>
    /// Builds a new dictionary on each call with exactly one entry, keyed by a string equal to
    /// column.ColumnName. Each matching branch keys the entry with the display name it just
    /// compared against, and the fallback uses ColumnName directly. Values come from
    /// null-conditional reads, so a missing nested object gives a null value rather than an
    /// exception. The row itself must not be null once a branch matches, because every branch
    /// dereferences it.
    /// </summary>
    public static Dictionary<string, string> CheckColumnByDic(DataColumnItem column, SuyonggaTotalInfoDtoViewModel item, MenuType? menu = null)
    {
        // The dictionary is created fresh here, so the single Add in whichever branch runs can
        // never hit a duplicate key.
        Dictionary<string, string> data = new Dictionary<string, string>();
        // Branches are tested top to bottom and only the first match runs; if two DataColumnType
        // members shared one NAME display text, the later branch could never be reached. The
        // comparison is ordinal, case-sensitive string equality, so ColumnName must match the
        // display text exactly. Each test looks the display name up again, so a column near the
        // end is compared against every earlier member first.
        if (column.ColumnName ==
            DataColumnType.고객번호.GetDisplayAttributeInfo(DisplayAttrType.NAME))
        {
            // When SuyonggaInfo is null the ?. chain yields null and the entry is still added with
            // a null value; Dictionary<string, string> accepts null values, so callers must handle
            // null as well as empty text.
            data.Add(DataColumnType.고객번호.GetDisplayAttributeInfo(DisplayAttrType.NAME),
                item.SuyonggaInfo?.CustomerNumber);
        }
        else if (column.ColumnName ==
                 DataColumnType.시군구.GetDisplayAttributeInfo(DisplayAttrType.NAME))
        {
            // The city text comes from CityCdInfo.MstDisplayName, not from SuyonggaInfo, so this
            // cell depends on a separate object on the row being filled in.
            data.Add(DataColumnType.시군구.GetDisplayAttributeInfo(DisplayAttrType.NAME),
                item.CityCdInfo?.MstDisplayName);
        }
        else if (column.ColumnName ==
                 DataColumnType.수용가번호.GetDisplayAttributeInfo(DisplayAttrType.NAME))
        {
            data.Add(DataColumnType.수용가번호.GetDisplayAttributeInfo(DisplayAttrType.NAME),
                item.SuyonggaInfo?.SuyonggaNumber);
        }
        else if (column.ColumnName ==
                 DataColumnType.물건번호.GetDisplayAttributeInfo(DisplayAttrType.NAME))
        {
            // ItemNumber is read from MeterUnitInfo, so it is null when the row has no meter unit
            // object even if SuyonggaInfo is present.
            data.Add(DataColumnType.물건번호.GetDisplayAttributeInfo(DisplayAttrType.NAME),
                item.MeterUnitInfo?.ItemNumber);
        }
        else if (column.ColumnName ==
                 DataColumnType.관리번호.GetDisplayAttributeInfo(DisplayAttrType.NAME))
        {
            // 관리번호 reads SuyonggaInfo.SuyonggaNumber, the same property as the 수용가번호 branch, so
            // both columns show the same text for a row.
            data.Add(DataColumnType.관리번호.GetDisplayAttributeInfo(DisplayAttrType.NAME),
                item.SuyonggaInfo?.SuyonggaNumber);
        }
        else if (column.ColumnName ==
                 DataColumnType.수용가명.GetDisplayAttributeInfo(DisplayAttrType.NAME))
        {
            data.Add(DataColumnType.수용가명.GetDisplayAttributeInfo(DisplayAttrType.NAME),
                item.SuyonggaInfo?.SuyName);
        }
        else if (column.ColumnName ==
                 DataColumnType.주소_지번.GetDisplayAttributeInfo(DisplayAttrType.NAME))
        {
            // 주소_지번 takes SuyAddr2 while 주소_도로명 below takes SuyAddr1; exchanging these two
            // properties would swap the two address columns in the output.
            data.Add(DataColumnType.주소_지번.GetDisplayAttributeInfo(DisplayAttrType.NAME),
                item.SuyonggaInfo?.SuyAddr2);
        }
        else if (column.ColumnName ==
                 DataColumnType.주소_도로명.GetDisplayAttributeInfo(DisplayAttrType.NAME))
        {
            data.Add(DataColumnType.주소_도로명.GetDisplayAttributeInfo(DisplayAttrType.NAME),
                item.SuyonggaInfo?.SuyAddr1);
        }
        else if (column.ColumnName ==
                 DataColumnType.전화_집.GetDisplayAttributeInfo(DisplayAttrType.NAME))
        {
            data.Add(DataColumnType.전화_집.GetDisplayAttributeInfo(DisplayAttrType.NAME),
                item.SuyonggaInfo?.SuyTelNoDisplay);
        }
        else if (column.ColumnName ==
                 DataColumnType.전화_휴대폰.GetDisplayAttributeInfo(DisplayAttrType.NAME))
        {
            data.Add(DataColumnType.전화_휴대폰.GetDisplayAttributeInfo(DisplayAttrType.NAME),
                item.SuyonggaInfo?.SuyPhoneNoDisplay);
        }
        else if (column.ColumnName ==
                 DataColumnType.메모.GetDisplayAttributeInfo(DisplayAttrType.NAME))
        {
            // Two null-conditional steps are needed here: the cell is null when either
            // SuyonggaInfo or its SuyonggaMemo is missing.
            data.Add(DataColumnType.메모.GetDisplayAttributeInfo(DisplayAttrType.NAME),
                item.SuyonggaInfo?.SuyonggaMemo?.Note);
        }
        else if (column.ColumnName ==
                 DataColumnType.검침원.GetDisplayAttributeInfo(DisplayAttrType.NAME))
        {
            data.Add(DataColumnType.검침원.GetDisplayAttributeInfo(DisplayAttrType.NAME),
                item.MeterManInfo?.MeterManDisplayName);
        }
        else if (column.ColumnName ==
                 DataColumnType.구역.GetDisplayAttributeInfo(DisplayAttrType.NAME))
        {
            data.Add(DataColumnType.구역.GetDisplayAttributeInfo(DisplayAttrType.NAME),
                item.LocGovCodeInfo?.LocGovName);
        }
        else if (column.ColumnName ==
                 DataColumnType.블록.GetDisplayAttributeInfo(DisplayAttrType.NAME))
        {
            data.Add(DataColumnType.블록.GetDisplayAttributeInfo(DisplayAttrType.NAME),
                item.BlockInfo?.BlockDisplayName);
        }
        else if (column.ColumnName ==
                 DataColumnType.소규모구역.GetDisplayAttributeInfo(DisplayAttrType.NAME))
        {
            // 소규모구역 reads BlockDisplayName from SmallBlockInfo, while 블록 reads the same property
            // from BlockInfo, so the two cells differ only by which object supplies the name.
            data.Add(DataColumnType.소규모구역.GetDisplayAttributeInfo(DisplayAttrType.NAME),
                item.SmallBlockInfo?.BlockDisplayName);
        }
        else if (column.ColumnName ==
                 DataColumnType.사업_계량기.GetDisplayAttributeInfo(DisplayAttrType.NAME))
        {
            // 사업_계량기 takes the project name from ProjectCompanyInfoByMeterUnit, whereas the 사업
            // branch further down uses ProjectCompanyInfo, so the two cells can differ for one
            // row.
            data.Add(DataColumnType.사업_계량기.GetDisplayAttributeInfo(DisplayAttrType.NAME),
                item.ProjectCompanyInfoByMeterUnit?.ProjectName);
        }
        else if (column.ColumnName ==
                 DataColumnType.계량기번호.GetDisplayAttributeInfo(DisplayAttrType.NAME))
        {
            data.Add(DataColumnType.계량기번호.GetDisplayAttributeInfo(DisplayAttrType.NAME),
                item.MeterUnitInfo?.MeterSerialNumber);
        }
        else if (column.ColumnName ==
                 DataColumnType.고유번호.GetDisplayAttributeInfo(DisplayAttrType.NAME))
        {
            // Several column pairs read one property each: 계량기번호 and 고유번호 read MeterSerialNumber,
            // 형식 and 종류 read MeterType, 계량기구분 and 계량기타입 read MeterKind, 급수전상태 and 조정코드 read
            // CalibrationCode, and 제조사 and 제작회사 read ModelName.
            data.Add(DataColumnType.고유번호.GetDisplayAttributeInfo(DisplayAttrType.NAME),
                item.MeterUnitInfo?.MeterSerialNumber);
        }
        else if (column.ColumnName ==
                 DataColumnType.수전번호.GetDisplayAttributeInfo(DisplayAttrType.NAME))
        {
            data.Add(DataColumnType.수전번호.GetDisplayAttributeInfo(DisplayAttrType.NAME),
                item.MeterUnitInfo?.FaucetNumberDisplay);
        }
        else if (column.ColumnName ==
                 DataColumnType.형식.GetDisplayAttributeInfo(DisplayAttrType.NAME))
        {
            data.Add(DataColumnType.형식.GetDisplayAttributeInfo(DisplayAttrType.NAME),
                item.MeterUnitInfo?.MeterType);
        }
        else if (column.ColumnName ==
                 DataColumnType.종류.GetDisplayAttributeInfo(DisplayAttrType.NAME))
        {
            data.Add(DataColumnType.종류.GetDisplayAttributeInfo(DisplayAttrType.NAME),
                item.MeterUnitInfo?.MeterType);
        }
        else if (column.ColumnName ==
                 DataColumnType.계량기구분.GetDisplayAttributeInfo(DisplayAttrType.NAME))
        {
            data.Add(DataColumnType.계량기구분.GetDisplayAttributeInfo(DisplayAttrType.NAME),
                item.MeterUnitInfo?.MeterKind);
        }
        else if (column.ColumnName ==
                 DataColumnType.계량기타입.GetDisplayAttributeInfo(DisplayAttrType.NAME))
        {
            data.Add(DataColumnType.계량기타입.GetDisplayAttributeInfo(DisplayAttrType.NAME),
                item.MeterUnitInfo?.MeterKind);
        }
        else if (column.ColumnName ==
                 DataColumnType.구경.GetDisplayAttributeInfo(DisplayAttrType.NAME))
        {
            // 구경 comes from MeterCaliberInfo, a separate object from MeterUnitInfo, so it can be
            // null while other meter columns are filled.
            data.Add(DataColumnType.구경.GetDisplayAttributeInfo(DisplayAttrType.NAME),
                item.MeterCaliberInfo?.MeterCaliberName);
        }
        else if (column.ColumnName ==
                 DataColumnType.급수전상태.GetDisplayAttributeInfo(DisplayAttrType.NAME))
        {
            data.Add(DataColumnType.급수전상태.GetDisplayAttributeInfo(DisplayAttrType.NAME),
                item.MeterUnitInfo?.CalibrationCode);
        }
        else if (column.ColumnName ==
                 DataColumnType.조정코드.GetDisplayAttributeInfo(DisplayAttrType.NAME))
        {
            data.Add(DataColumnType.조정코드.GetDisplayAttributeInfo(DisplayAttrType.NAME),
                item.MeterUnitInfo?.CalibrationCode);
        }
        else if (column.ColumnName ==
                 DataColumnType.업종.GetDisplayAttributeInfo(DisplayAttrType.NAME))
        {
            data.Add(DataColumnType.업종.GetDisplayAttributeInfo(DisplayAttrType.NAME),
                item.MeterUnitInfo?.BusinessSectorCode);
        }
        else if (column.ColumnName ==
                 DataColumnType.제조사.GetDisplayAttributeInfo(DisplayAttrType.NAME))
        {
            data.Add(DataColumnType.제조사.GetDisplayAttributeInfo(DisplayAttrType.NAME),
                item.MeterModelInfo?.ModelName);
        }
        else if (column.ColumnName ==
                 DataColumnType.제작회사.GetDisplayAttributeInfo(DisplayAttrType.NAME))
        {
            data.Add(DataColumnType.제작회사.GetDisplayAttributeInfo(DisplayAttrType.NAME),
                item.MeterModelInfo?.ModelName);
        }
        else if (column.ColumnName ==
                 DataColumnType.계량기업체_AS.GetDisplayAttributeInfo(DisplayAttrType.NAME))
        {
            data.Add(DataColumnType.계량기업체_AS.GetDisplayAttributeInfo(DisplayAttrType.NAME),
                item.MeterUnitAsCompanyInfo?.CompanyName);
        }
        else if (column.ColumnName ==
                 DataColumnType.유효년월.GetDisplayAttributeInfo(DisplayAttrType.NAME))
        {
            // MeterExpireDate is stored as the string it already is, without the date conversion
            // the later date columns apply.
            data.Add(DataColumnType.유효년월.GetDisplayAttributeInfo(DisplayAttrType.NAME),
                item.MeterUnitInfo?.MeterExpireDate);
        }
        else if (column.ColumnName == DataColumnType.계량기교체일_죄종_최초.GetDisplayAttributeInfo(DisplayAttrType.NAME))
        {
            // The converter gets the value, DateTimeType.DATE_YMD as its parameter and null for
            // the other two arguments. Wrapping the result in an interpolated string turns a null
            // result into an empty string, so TransferDate is never null.
            string TransferDate =
                $"{new DateTimeToStringConverter().Convert(item.MeterUnitInfo?.MeterTransferDate, null, DateTimeType.DATE_YMD, null)}";
            // The install date is converted the same way, so InstallDate is also empty rather than
            // null when MeterUnitInfo or the date is missing.
            string InstallDate =
                $"{new DateTimeToStringConverter().Convert(item.MeterUnitInfo?.MeterInstallDate, null, DateTimeType.DATE_YMD, null)}";
            data.Add(
                DataColumnType.계량기교체일_죄종_최초.GetDisplayAttributeInfo(DisplayAttrType.NAME),
                TransferDate + " \n (최초:" + InstallDate + ")");
        }
        else if (column.ColumnName == DataColumnType.계량기위치.GetDisplayAttributeInfo(DisplayAttrType.NAME))
        {
            // The note from SuyonggaInfo is passed through RemovePUA of this partial class before
            // being stored, so the cell holds RemovePUA's result rather than the raw note.
            data.Add(
                DataColumnType.계량기위치.GetDisplayAttributeInfo(DisplayAttrType.NAME),
                RemovePUA(item.SuyonggaInfo?.Note));
        }
        else if (column.ColumnName == DataColumnType.정례일.GetDisplayAttributeInfo(DisplayAttrType.NAME))
        {
            data.Add(DataColumnType.정례일.GetDisplayAttributeInfo(DisplayAttrType.NAME),
                item.SuyonggaInfo?.MeteringDay);
        }
        else if (column.ColumnName == DataColumnType.검침주기.GetDisplayAttributeInfo(DisplayAttrType.NAME))
        {
            // The null-conditional operator covers the whole chain. When SuyonggaInfo is null,
            // GetDisplayAttributeInfo is not called and the value is null; otherwise MeterPeriod
            // is stored as its NAME display text.
            data.Add(DataColumnType.검침주기.GetDisplayAttributeInfo(DisplayAttrType.NAME),
                item.SuyonggaInfo?.MeterPeriod
                    .GetDisplayAttributeInfo(DisplayAttrType.NAME));
        }
        else if (column.ColumnName == DataColumnType.사업.GetDisplayAttributeInfo(DisplayAttrType.NAME))
        {
            data.Add(DataColumnType.사업.GetDisplayAttributeInfo(DisplayAttrType.NAME),
                item.ProjectCompanyInfo?.ProjectName);
        }
        else if (column.ColumnName == DataColumnType.설치현황.GetDisplayAttributeInfo(DisplayAttrType.NAME))
        {
            // BuildStatus follows the same pattern: its NAME display text, or null when
            // SuyonggaInfo is missing.
            data.Add(DataColumnType.설치현황.GetDisplayAttributeInfo(DisplayAttrType.NAME),
                item.SuyonggaInfo?.BuildStatus
                    .GetDisplayAttributeInfo(DisplayAttrType.NAME));
        }
        else if (column.ColumnName == DataColumnType.단말기업체_구축사.GetDisplayAttributeInfo(DisplayAttrType.NAME))
        {
            data.Add(DataColumnType.단말기업체_구축사.GetDisplayAttributeInfo(DisplayAttrType.NAME),
                item.ProjectCompanyInfo?.BuildCompanyName);
        }
        else if (column.ColumnName == DataColumnType.단말기업체_제조사.GetDisplayAttributeInfo(DisplayAttrType.NAME))
        {
            // The three 단말기업체 columns use three different sources:
            // ProjectCompanyInfo.BuildCompanyName, CompanyTypeDtoInfo.CompanyName and
            // ProjectSuyonggaInfo.AsCompanyName. Any one can be null while the others are set.
            data.Add(DataColumnType.단말기업체_제조사.GetDisplayAttributeInfo(DisplayAttrType.NAME),
                item.CompanyTypeDtoInfo?.CompanyName);
        }
        else if (column.ColumnName ==
                 DataColumnType.단말기업체_AS.GetDisplayAttributeInfo(DisplayAttrType.NAME))
        {
            data.Add(DataColumnType.단말기업체_AS.GetDisplayAttributeInfo(DisplayAttrType.NAME),
                item.ProjectSuyonggaInfo?.AsCompanyName);
        }
        else if (column.ColumnName == DataColumnType.단말기타입.GetDisplayAttributeInfo(DisplayAttrType.NAME))
        {
            data.Add(DataColumnType.단말기타입.GetDisplayAttributeInfo(DisplayAttrType.NAME),
                item.RemoteUnitInfo?.DisplayType
                    .GetDisplayAttributeInfo(DisplayAttrType.NAME));
        }
        else if (column.ColumnName == DataColumnType.통신타입.GetDisplayAttributeInfo(DisplayAttrType.NAME))
        {
            // 통신타입 and 프로토콜 both read from CompanyInfoDtoInfo, not RemoteUnitInfo. They are null
            // when that object is absent, even if the remote unit is present.
            data.Add(DataColumnType.통신타입.GetDisplayAttributeInfo(DisplayAttrType.NAME),
                item.CompanyInfoDtoInfo?.IspCommType
                    .GetDisplayAttributeInfo(DisplayAttrType.NAME));
        }
        else if (column.ColumnName == DataColumnType.일련번호.GetDisplayAttributeInfo(DisplayAttrType.NAME))
        {
            data.Add(DataColumnType.일련번호.GetDisplayAttributeInfo(DisplayAttrType.NAME),
                item.RemoteUnitInfo?.SerialNumber);
        }
        else if (column.ColumnName == DataColumnType.프로토콜.GetDisplayAttributeInfo(DisplayAttrType.NAME))
        {
            data.Add(DataColumnType.프로토콜.GetDisplayAttributeInfo(DisplayAttrType.NAME),
                item.CompanyInfoDtoInfo?.ProtocolType
                    .GetDisplayAttributeInfo(DisplayAttrType.NAME));
        }
        else if (column.ColumnName == DataColumnType.IMEI_UUID.GetDisplayAttributeInfo(DisplayAttrType.NAME))
        {
            data.Add(DataColumnType.IMEI_UUID.GetDisplayAttributeInfo(DisplayAttrType.NAME),
                item.RemoteUnitInfo?.ImeiUuid);
        }
        else if (column.ColumnName == DataColumnType.단말기설치일시.GetDisplayAttributeInfo(DisplayAttrType.NAME))
        {
            // This column reads RemoteUnitTransferDate from SuyonggaInfo, not from RemoteUnitInfo.
            // The interpolated string makes a missing date an empty string.
            data.Add(DataColumnType.단말기설치일시.GetDisplayAttributeInfo(DisplayAttrType.NAME),
                $"{new DateTimeToStringConverter().Convert(item.SuyonggaInfo?.RemoteUnitTransferDate, null, DateTimeType.DATE_YMD, null)}");
        }
        else if (column.ColumnName == DataColumnType.특이사항.GetDisplayAttributeInfo(DisplayAttrType.NAME))
        {
            // 특이사항 and 특이내용 both come from HistoryBySuyonggaMaintenance: the first stores
            // MngNoteIndexDisplayName, the second the MngNote text.
            data.Add(DataColumnType.특이사항.GetDisplayAttributeInfo(DisplayAttrType.NAME),
                item.HistoryBySuyonggaMaintenance?.MngNoteIndexDisplayName);
        }
        else if (column.ColumnName == DataColumnType.특이내용.GetDisplayAttributeInfo(DisplayAttrType.NAME))
        {
            data.Add(DataColumnType.특이내용.GetDisplayAttributeInfo(DisplayAttrType.NAME),
                item.HistoryBySuyonggaMaintenance?.MngNote);
        }
        else if (column.ColumnName == DataColumnType.DEVICE_LOGGER_KEY.GetDisplayAttributeInfo(DisplayAttrType.NAME))
        {
            data.Add(DataColumnType.DEVICE_LOGGER_KEY.GetDisplayAttributeInfo(DisplayAttrType.NAME),
                item.RemoteUnitInfo?.DeviceLoggerKey);
        }
        else if (column.ColumnName == DataColumnType.CTN.GetDisplayAttributeInfo(DisplayAttrType.NAME))
        {
            data.Add(DataColumnType.CTN.GetDisplayAttributeInfo(DisplayAttrType.NAME),
                item.RemoteUnitInfo?.Ctn);
        }
        else if (column.ColumnName == DataColumnType.단말기작업자.GetDisplayAttributeInfo(DisplayAttrType.NAME))
        {
            // The user name is null if either ProjectSuyonggaInfo or its RmUnitUserInfo is
            // missing.
            data.Add(DataColumnType.단말기작업자.GetDisplayAttributeInfo(DisplayAttrType.NAME),
                item.ProjectSuyonggaInfo?.RmUnitUserInfo?.UserName);
        }
        else if (column.ColumnName == DataColumnType.가구수.GetDisplayAttributeInfo(DisplayAttrType.NAME))
        {
            // "n0" is the standard numeric format with group separators and no decimals, using the
            // current culture. For a count of 1234 under a culture with comma grouping the cell
            // reads "1,234". When SuyonggaInfo is null, ToString is skipped and the value is null.
            data.Add(DataColumnType.가구수.GetDisplayAttributeInfo(DisplayAttrType.NAME),
                item.SuyonggaInfo?.HouseholdCount
                    .ToString("n0"));
        }
        else if (column.ColumnName == DataColumnType.하자만료일시_계량기.GetDisplayAttributeInfo(DisplayAttrType.NAME))
        {
            // The meter's defect expiration date is converted like the other dates, giving an
            // empty string when MeterUnitInfo or the date is missing.
            data.Add(DataColumnType.하자만료일시_계량기.GetDisplayAttributeInfo(DisplayAttrType.NAME),
                $"{new DateTimeToStringConverter().Convert(item.MeterUnitInfo?.DefectExpirationDate, null, DateTimeType.DATE_YMD, null)}");
        }
        else if (column.ColumnName == DataColumnType.하자만료일시_단말기.GetDisplayAttributeInfo(DisplayAttrType.NAME))
        {
            // This column uses the same conversion on RemoteUnitInfo's own DefectExpirationDate,
            // separate from the meter's date above.
            data.Add(DataColumnType.하자만료일시_단말기.GetDisplayAttributeInfo(DisplayAttrType.NAME),
                $"{new DateTimeToStringConverter().Convert(item.RemoteUnitInfo?.DefectExpirationDate, null, DateTimeType.DATE_YMD, null)}");
        }
        else if (column.ColumnName == DataColumnType.하자만료일시_단말기_적용.GetDisplayAttributeInfo(DisplayAttrType.NAME))
        {
            // The cell combines a date and a type as D(A), where D is the converted
            // DefectExpirationDateByApply and A is DefectExpirationDateByApplyType. When
            // RemoteUnitInfo is null both parts are empty and the cell is "()".
            data.Add(DataColumnType.하자만료일시_단말기_적용.GetDisplayAttributeInfo(DisplayAttrType.NAME),
                $"{new DateTimeToStringConverter().Convert(item.RemoteUnitInfo?.DefectExpirationDateByApply, null, DateTimeType.DATE_YMD, null)}({item.RemoteUnitInfo?.DefectExpirationDateByApplyType})");
        }
        else if (column.ColumnName == DataColumnType.기기상태.GetDisplayAttributeInfo(DisplayAttrType.NAME))
        {
            // Unlike the earlier display-text columns, this one falls back to an empty string
            // through ??, so a missing RemoteUnitInfo gives "" instead of null.
            data.Add(DataColumnType.기기상태.GetDisplayAttributeInfo(DisplayAttrType.NAME),
                item.RemoteUnitInfo?.AssetStatus
                    .GetDisplayAttributeInfo(DisplayAttrType.NAME) ?? "");
        }
        else if (column.ColumnName == DataColumnType.계량기작업상태.GetDisplayAttributeInfo(DisplayAttrType.NAME))
        {
            // The same empty-string fallback applies when HistoryByMeterUnitMaintenance is
            // missing.
            data.Add(DataColumnType.계량기작업상태.GetDisplayAttributeInfo(DisplayAttrType.NAME),
                item.HistoryByMeterUnitMaintenance?.MeterStatus
                    .GetDisplayAttributeInfo(DisplayAttrType.NAME) ?? "");
        }
        else
        {
            // A ColumnName that matched nothing above still gets an entry keyed by the name itself
            // with an empty value, so an unknown column yields a blank cell. A null ColumnName
            // also reaches this line, and Dictionary.Add throws ArgumentNullException for a null
            // key.
            data.Add(column.ColumnName, string.Empty);
        }

        return data;
    }
}
