/*
 * Builds the cells that compare one maintenance-history row's original and target records for a
 * single export column. The column is matched by comparing its ColumnName with the display text of
 * DataColumnType members in one if/else-if chain, and the first equal member wins. A matched
 * member adds two entries: "기준 " plus the display text, holding the value from
 * OriginalSuyonggaTotalInfo, and "대상 " plus the display text, holding the value from
 * TargetSuyonggaTotalInfo. Some values are formatted, converted or passed through RemovePUA before
 * they are stored. A name that matches no member yields one entry keyed by that name with an empty
 * value.
 */
using LanvoRix;
using FensaTia;
using NorveVio;
using System;
using System.Collections.Generic;
using System.Text;
using System.Windows;
using System.Windows.Controls;

namespace NorveVio
{
    public static partial class ExcelConvertManager
    {
        /// <summary>
        /// item must be non-null, because its OriginalSuyonggaTotalInfo and TargetSuyonggaTotalInfo
        /// are read without ?., and column must be non-null as well. Every deeper step uses ?., so
        /// a missing sub-object on either side gives a null or blank value rather than an
        /// exception. The result holds two entries for a recognised column and one entry otherwise.
        /// </summary>
        public static Dictionary<string, string> CheckColumnByHistoryDic(DataColumnItem column, HistoryByMeterUnitInstallMaintenanceDtoViewModel item, MenuType? menu = null)
        {
            // A new dictionary is made on each call. Dictionary.Add throws on a repeated key, but
            // each branch adds just two keys, and they always differ by their 기준/대상 prefix.
            var result = new Dictionary<string, string>();

            // Columns are matched by display text, not by enum value. ColumnName is compared with
            // ordinal string equality against each member's GetDisplayAttributeInfo result, which
            // is recomputed at every test. If a display attribute is renamed, every column
            // carrying the old text falls through to the final else.
            if (column.ColumnName == DataColumnType.고객번호.GetDisplayAttributeInfo())
            {
                // With display text D, the pair is "기준 D" for the Original side and "대상 D" for the
                // Target side. If any link in the ?. chain is null the value stays null, which
                // Dictionary<string,string> accepts.
                result.Add($@"기준 {DataColumnType.고객번호.GetDisplayAttributeInfo()}", item.OriginalSuyonggaTotalInfo?.SuyonggaInfo?.CustomerNumber);
                result.Add($@"대상 {DataColumnType.고객번호.GetDisplayAttributeInfo()}", item.TargetSuyonggaTotalInfo?.SuyonggaInfo?.CustomerNumber);
            }
            else if (column.ColumnName == DataColumnType.시군구.GetDisplayAttributeInfo())
            {
                // The city name comes from CityCdInfo, not SuyonggaInfo. A null CityCdInfo blanks
                // only this column, while columns drawn from other sub-objects still fill.
                result.Add($@"기준 {DataColumnType.시군구.GetDisplayAttributeInfo()}", item.OriginalSuyonggaTotalInfo?.CityCdInfo?.MstDisplayName);
                result.Add($@"대상 {DataColumnType.시군구.GetDisplayAttributeInfo()}", item.TargetSuyonggaTotalInfo?.CityCdInfo?.MstDisplayName);
            }
            else if (column.ColumnName == DataColumnType.수용가번호.GetDisplayAttributeInfo())
            {
                // The number is the raw SuyonggaNumber string, with no formatting applied.
                result.Add($@"기준 {DataColumnType.수용가번호.GetDisplayAttributeInfo()}", item.OriginalSuyonggaTotalInfo?.SuyonggaInfo?.SuyonggaNumber);
                result.Add($@"대상 {DataColumnType.수용가번호.GetDisplayAttributeInfo()}", item.TargetSuyonggaTotalInfo?.SuyonggaInfo?.SuyonggaNumber);
            }
            else if (column.ColumnName == DataColumnType.물건번호.GetDisplayAttributeInfo())
            {
                // The item number comes from MeterUnitInfo, so a row without meter data leaves it
                // null even when the customer data is present.
                result.Add($@"기준 {DataColumnType.물건번호.GetDisplayAttributeInfo()}", item.OriginalSuyonggaTotalInfo?.MeterUnitInfo?.ItemNumber);
                result.Add($@"대상 {DataColumnType.물건번호.GetDisplayAttributeInfo()}", item.TargetSuyonggaTotalInfo?.MeterUnitInfo?.ItemNumber);
            }
            else if (column.ColumnName == DataColumnType.관리번호.GetDisplayAttributeInfo())
            {
                // This branch reads SuyonggaNumber, the same property as the 수용가번호 branch, so both
                // columns show identical values for a row.
                result.Add($@"기준 {DataColumnType.관리번호.GetDisplayAttributeInfo()}", item.OriginalSuyonggaTotalInfo?.SuyonggaInfo?.SuyonggaNumber);
                result.Add($@"대상 {DataColumnType.관리번호.GetDisplayAttributeInfo()}", item.TargetSuyonggaTotalInfo?.SuyonggaInfo?.SuyonggaNumber);
            }
            else if (column.ColumnName == DataColumnType.수용가명.GetDisplayAttributeInfo())
            {
                // The name is taken from SuyName on each side unchanged.
                result.Add($@"기준 {DataColumnType.수용가명.GetDisplayAttributeInfo()}", item.OriginalSuyonggaTotalInfo?.SuyonggaInfo?.SuyName);
                result.Add($@"대상 {DataColumnType.수용가명.GetDisplayAttributeInfo()}", item.TargetSuyonggaTotalInfo?.SuyonggaInfo?.SuyName);
            }
            else if (column.ColumnName == DataColumnType.주소_지번.GetDisplayAttributeInfo())
            {
                // 주소_지번 reads SuyAddr2, while 주소_도로명 below reads SuyAddr1. Keep this pairing if
                // either property changes.
                result.Add($@"기준 {DataColumnType.주소_지번.GetDisplayAttributeInfo()}", item.OriginalSuyonggaTotalInfo?.SuyonggaInfo?.SuyAddr2);
                result.Add($@"대상 {DataColumnType.주소_지번.GetDisplayAttributeInfo()}", item.TargetSuyonggaTotalInfo?.SuyonggaInfo?.SuyAddr2);
            }
            else if (column.ColumnName == DataColumnType.주소_도로명.GetDisplayAttributeInfo())
            {
                // The road-name address is SuyAddr1 on each side.
                result.Add($@"기준 {DataColumnType.주소_도로명.GetDisplayAttributeInfo()}", item.OriginalSuyonggaTotalInfo?.SuyonggaInfo?.SuyAddr1);
                result.Add($@"대상 {DataColumnType.주소_도로명.GetDisplayAttributeInfo()}", item.TargetSuyonggaTotalInfo?.SuyonggaInfo?.SuyAddr1);
            }
            else if (column.ColumnName == DataColumnType.메모.GetDisplayAttributeInfo())
            {
                // Note is exported as stored here. The 계량기위치 branch further down reads the same
                // Note but passes it through RemovePUA first.
                result.Add($@"기준 {DataColumnType.메모.GetDisplayAttributeInfo()}", item.OriginalSuyonggaTotalInfo?.SuyonggaInfo?.Note);
                result.Add($@"대상 {DataColumnType.메모.GetDisplayAttributeInfo()}", item.TargetSuyonggaTotalInfo?.SuyonggaInfo?.Note);
            }
            else if (column.ColumnName == DataColumnType.검침원.GetDisplayAttributeInfo())
            {
                // The value is the display name from MeterManInfo, not an identifier.
                result.Add($@"기준 {DataColumnType.검침원.GetDisplayAttributeInfo()}", item.OriginalSuyonggaTotalInfo?.MeterManInfo?.MeterManDisplayName);
                result.Add($@"대상 {DataColumnType.검침원.GetDisplayAttributeInfo()}", item.TargetSuyonggaTotalInfo?.MeterManInfo?.MeterManDisplayName);
            }
            else if (column.ColumnName == DataColumnType.구역.GetDisplayAttributeInfo())
            {
                // The 구역 column reads LocGovName from LocGovCodeInfo, a different source from the
                // block columns that follow.
                result.Add($@"기준 {DataColumnType.구역.GetDisplayAttributeInfo()}", item.OriginalSuyonggaTotalInfo?.LocGovCodeInfo?.LocGovName);
                result.Add($@"대상 {DataColumnType.구역.GetDisplayAttributeInfo()}", item.TargetSuyonggaTotalInfo?.LocGovCodeInfo?.LocGovName);
            }
            else if (column.ColumnName == DataColumnType.블록.GetDisplayAttributeInfo())
            {
                // The block and small-block branches read the same BlockDisplayName property, but
                // from different sub-objects: BlockInfo here and SmallBlockInfo below.
                result.Add($@"기준 {DataColumnType.블록.GetDisplayAttributeInfo()}", item.OriginalSuyonggaTotalInfo?.BlockInfo?.BlockDisplayName);
                result.Add($@"대상 {DataColumnType.블록.GetDisplayAttributeInfo()}", item.TargetSuyonggaTotalInfo?.BlockInfo?.BlockDisplayName);
            }
            else if (column.ColumnName == DataColumnType.소규모구역.GetDisplayAttributeInfo())
            {
                // SmallBlockInfo is navigated independently of BlockInfo, so either column can be
                // blank while the other is filled.
                result.Add($@"기준 {DataColumnType.소규모구역.GetDisplayAttributeInfo()}", item.OriginalSuyonggaTotalInfo?.SmallBlockInfo?.BlockDisplayName);
                result.Add($@"대상 {DataColumnType.소규모구역.GetDisplayAttributeInfo()}", item.TargetSuyonggaTotalInfo?.SmallBlockInfo?.BlockDisplayName);
            }
            else if (column.ColumnName == DataColumnType.사업_계량기.GetDisplayAttributeInfo())
            {
                // 사업_계량기 reads ProjectCompanyInfoByMeterUnit, while the 사업 branch further down
                // reads ProjectCompanyInfo. The two columns can therefore show different project
                // names for the same row.
                result.Add($@"기준 {DataColumnType.사업_계량기.GetDisplayAttributeInfo()}", item.OriginalSuyonggaTotalInfo?.ProjectCompanyInfoByMeterUnit?.ProjectName);
                result.Add($@"대상 {DataColumnType.사업_계량기.GetDisplayAttributeInfo()}", item.TargetSuyonggaTotalInfo?.ProjectCompanyInfoByMeterUnit?.ProjectName);
            }
            else if (column.ColumnName == DataColumnType.계량기번호.GetDisplayAttributeInfo())
            {
                // The meter serial number is added as stored.
                result.Add($@"기준 {DataColumnType.계량기번호.GetDisplayAttributeInfo()}", item.OriginalSuyonggaTotalInfo?.MeterUnitInfo?.MeterSerialNumber);
                result.Add($@"대상 {DataColumnType.계량기번호.GetDisplayAttributeInfo()}", item.TargetSuyonggaTotalInfo?.MeterUnitInfo?.MeterSerialNumber);
            }
            else if (column.ColumnName == DataColumnType.고유번호.GetDisplayAttributeInfo())
            {
                // 고유번호 reads MeterSerialNumber as well, the same property as 계량기번호.
                result.Add($@"기준 {DataColumnType.고유번호.GetDisplayAttributeInfo()}", item.OriginalSuyonggaTotalInfo?.MeterUnitInfo?.MeterSerialNumber);
                result.Add($@"대상 {DataColumnType.고유번호.GetDisplayAttributeInfo()}", item.TargetSuyonggaTotalInfo?.MeterUnitInfo?.MeterSerialNumber);
            }
            else if (column.ColumnName == DataColumnType.수전번호.GetDisplayAttributeInfo())
            {
                // FaucetNumberDisplay is used rather than a raw number field.
                result.Add($@"기준 {DataColumnType.수전번호.GetDisplayAttributeInfo()}", item.OriginalSuyonggaTotalInfo?.MeterUnitInfo?.FaucetNumberDisplay);
                result.Add($@"대상 {DataColumnType.수전번호.GetDisplayAttributeInfo()}", item.TargetSuyonggaTotalInfo?.MeterUnitInfo?.FaucetNumberDisplay);
            }
            else if (column.ColumnName == DataColumnType.형식.GetDisplayAttributeInfo())
            {
                // 형식 reads MeterType, and so does 종류 in the next branch.
                result.Add($@"기준 {DataColumnType.형식.GetDisplayAttributeInfo()}", item.OriginalSuyonggaTotalInfo?.MeterUnitInfo?.MeterType);
                result.Add($@"대상 {DataColumnType.형식.GetDisplayAttributeInfo()}", item.TargetSuyonggaTotalInfo?.MeterUnitInfo?.MeterType);
            }
            else if (column.ColumnName == DataColumnType.종류.GetDisplayAttributeInfo())
            {
                // This branch shares the MeterType source with 형식.
                result.Add($@"기준 {DataColumnType.종류.GetDisplayAttributeInfo()}", item.OriginalSuyonggaTotalInfo?.MeterUnitInfo?.MeterType);
                result.Add($@"대상 {DataColumnType.종류.GetDisplayAttributeInfo()}", item.TargetSuyonggaTotalInfo?.MeterUnitInfo?.MeterType);
            }
            else if (column.ColumnName == DataColumnType.계량기구분.GetDisplayAttributeInfo())
            {
                // 계량기구분 and 계량기타입 both read MeterKind, so changing this source affects both
                // columns.
                result.Add($@"기준 {DataColumnType.계량기구분.GetDisplayAttributeInfo()}", item.OriginalSuyonggaTotalInfo?.MeterUnitInfo?.MeterKind);
                result.Add($@"대상 {DataColumnType.계량기구분.GetDisplayAttributeInfo()}", item.TargetSuyonggaTotalInfo?.MeterUnitInfo?.MeterKind);
            }
            else if (column.ColumnName == DataColumnType.계량기타입.GetDisplayAttributeInfo())
            {
                // The value is MeterKind, the same as the preceding branch.
                result.Add($@"기준 {DataColumnType.계량기타입.GetDisplayAttributeInfo()}", item.OriginalSuyonggaTotalInfo?.MeterUnitInfo?.MeterKind);
                result.Add($@"대상 {DataColumnType.계량기타입.GetDisplayAttributeInfo()}", item.TargetSuyonggaTotalInfo?.MeterUnitInfo?.MeterKind);
            }
            else if (column.ColumnName == DataColumnType.구경.GetDisplayAttributeInfo())
            {
                // The caliber name comes from MeterCaliberInfo, separate from MeterUnitInfo.
                result.Add($@"기준 {DataColumnType.구경.GetDisplayAttributeInfo()}", item.OriginalSuyonggaTotalInfo?.MeterCaliberInfo?.MeterCaliberName);
                result.Add($@"대상 {DataColumnType.구경.GetDisplayAttributeInfo()}", item.TargetSuyonggaTotalInfo?.MeterCaliberInfo?.MeterCaliberName);
            }
            else if (column.ColumnName == DataColumnType.급수전상태.GetDisplayAttributeInfo())
            {
                // 급수전상태 and 조정코드 both read CalibrationCode.
                result.Add($@"기준 {DataColumnType.급수전상태.GetDisplayAttributeInfo()}", item.OriginalSuyonggaTotalInfo?.MeterUnitInfo?.CalibrationCode);
                result.Add($@"대상 {DataColumnType.급수전상태.GetDisplayAttributeInfo()}", item.TargetSuyonggaTotalInfo?.MeterUnitInfo?.CalibrationCode);
            }
            else if (column.ColumnName == DataColumnType.조정코드.GetDisplayAttributeInfo())
            {
                // CalibrationCode is the same source as the 급수전상태 branch above.
                result.Add($@"기준 {DataColumnType.조정코드.GetDisplayAttributeInfo()}", item.OriginalSuyonggaTotalInfo?.MeterUnitInfo?.CalibrationCode);
                result.Add($@"대상 {DataColumnType.조정코드.GetDisplayAttributeInfo()}", item.TargetSuyonggaTotalInfo?.MeterUnitInfo?.CalibrationCode);
            }
            else if (column.ColumnName == DataColumnType.업종.GetDisplayAttributeInfo())
            {
                // BusinessSectorCode is exported as the stored code, not a display name.
                result.Add($@"기준 {DataColumnType.업종.GetDisplayAttributeInfo()}", item.OriginalSuyonggaTotalInfo?.MeterUnitInfo?.BusinessSectorCode);
                result.Add($@"대상 {DataColumnType.업종.GetDisplayAttributeInfo()}", item.TargetSuyonggaTotalInfo?.MeterUnitInfo?.BusinessSectorCode);
            }
            else if (column.ColumnName == DataColumnType.제조사.GetDisplayAttributeInfo())
            {
                // 제조사 and 제작회사 both read ModelName from MeterModelInfo.
                result.Add($@"기준 {DataColumnType.제조사.GetDisplayAttributeInfo()}", item.OriginalSuyonggaTotalInfo?.MeterModelInfo?.ModelName);
                result.Add($@"대상 {DataColumnType.제조사.GetDisplayAttributeInfo()}", item.TargetSuyonggaTotalInfo?.MeterModelInfo?.ModelName);
            }
            else if (column.ColumnName == DataColumnType.제작회사.GetDisplayAttributeInfo())
            {
                // ModelName is the same source as the 제조사 branch.
                result.Add($@"기준 {DataColumnType.제작회사.GetDisplayAttributeInfo()}", item.OriginalSuyonggaTotalInfo?.MeterModelInfo?.ModelName);
                result.Add($@"대상 {DataColumnType.제작회사.GetDisplayAttributeInfo()}", item.TargetSuyonggaTotalInfo?.MeterModelInfo?.ModelName);
            }
            else if (column.ColumnName == DataColumnType.계량기업체_AS.GetDisplayAttributeInfo())
            {
                // The after-service company for the meter comes from MeterUnitAsCompanyInfo.
                result.Add($@"기준 {DataColumnType.계량기업체_AS.GetDisplayAttributeInfo()}", item.OriginalSuyonggaTotalInfo?.MeterUnitAsCompanyInfo?.CompanyName);
                result.Add($@"대상 {DataColumnType.계량기업체_AS.GetDisplayAttributeInfo()}", item.TargetSuyonggaTotalInfo?.MeterUnitAsCompanyInfo?.CompanyName);
            }
            else if (column.ColumnName == DataColumnType.유효년월.GetDisplayAttributeInfo())
            {
                // MeterExpireDate is added as stored. Unlike the branches that use
                // DateTimeToStringConverter, it gets no date formatting here.
                result.Add($@"기준 {DataColumnType.유효년월.GetDisplayAttributeInfo()}", item.OriginalSuyonggaTotalInfo?.MeterUnitInfo?.MeterExpireDate);
                result.Add($@"대상 {DataColumnType.유효년월.GetDisplayAttributeInfo()}", item.TargetSuyonggaTotalInfo?.MeterUnitInfo?.MeterExpireDate);
            }
            else if (column.ColumnName == DataColumnType.계량기교체일_죄종_최초.GetDisplayAttributeInfo())
            {
                // This uses a regular interpolated string, not a verbatim one, so \n is a real
                // newline and the cell holds two lines: the transfer date as year-month, then the
                // install date as year-month-day in parentheses after "최초:". Each ?. chain ending
                // in ToString becomes null when a link is missing, and interpolation prints null
                // as nothing. A side with no MeterUnitInfo therefore gives " \n (최초:)" instead of
                // throwing.
                result.Add($@"기준 {DataColumnType.계량기교체일_죄종_최초.GetDisplayAttributeInfo()}", $"{item.OriginalSuyonggaTotalInfo?.MeterUnitInfo?.MeterTransferDate.ToString("yyyy-MM")} \n (최초:{item.OriginalSuyonggaTotalInfo?.MeterUnitInfo?.MeterInstallDate.ToString("yyyy-MM-dd")})");
                result.Add($@"대상 {DataColumnType.계량기교체일_죄종_최초.GetDisplayAttributeInfo()}", $"{item.TargetSuyonggaTotalInfo?.MeterUnitInfo?.MeterTransferDate.ToString("yyyy-MM")} \n (최초:{item.TargetSuyonggaTotalInfo?.MeterUnitInfo?.MeterInstallDate.ToString("yyyy-MM-dd")})");
            }
            else if (column.ColumnName == DataColumnType.계량기위치.GetDisplayAttributeInfo())
            {
                // The location column reads SuyonggaInfo.Note, the same property as 메모, but runs
                // it through RemovePUA before storing it.
                result.Add($@"기준 {DataColumnType.계량기위치.GetDisplayAttributeInfo()}", RemovePUA(item.OriginalSuyonggaTotalInfo?.SuyonggaInfo?.Note));
                result.Add($@"대상 {DataColumnType.계량기위치.GetDisplayAttributeInfo()}", RemovePUA(item.TargetSuyonggaTotalInfo?.SuyonggaInfo?.Note));
            }
            else if (column.ColumnName == DataColumnType.정례일.GetDisplayAttributeInfo())
            {
                // MeteringDay is stored without conversion.
                result.Add($@"기준 {DataColumnType.정례일.GetDisplayAttributeInfo()}", item.OriginalSuyonggaTotalInfo?.SuyonggaInfo?.MeteringDay);
                result.Add($@"대상 {DataColumnType.정례일.GetDisplayAttributeInfo()}", item.TargetSuyonggaTotalInfo?.SuyonggaInfo?.MeteringDay);
            }
            else if (column.ColumnName == DataColumnType.검침주기.GetDisplayAttributeInfo())
            {
                // ?. short-circuits the whole chain, so GetDisplayAttributeInfo runs on
                // MeterPeriod only when SuyonggaInfo exists; otherwise the value is null.
                result.Add($@"기준 {DataColumnType.검침주기.GetDisplayAttributeInfo()}", item.OriginalSuyonggaTotalInfo?.SuyonggaInfo?.MeterPeriod.GetDisplayAttributeInfo());
                result.Add($@"대상 {DataColumnType.검침주기.GetDisplayAttributeInfo()}", item.TargetSuyonggaTotalInfo?.SuyonggaInfo?.MeterPeriod.GetDisplayAttributeInfo());
            }
            else if (column.ColumnName == DataColumnType.사업.GetDisplayAttributeInfo())
            {
                // This reads ProjectCompanyInfo, not the meter-specific
                // ProjectCompanyInfoByMeterUnit used by 사업_계량기.
                result.Add($@"기준 {DataColumnType.사업.GetDisplayAttributeInfo()}", item.OriginalSuyonggaTotalInfo?.ProjectCompanyInfo?.ProjectName);
                result.Add($@"대상 {DataColumnType.사업.GetDisplayAttributeInfo()}", item.TargetSuyonggaTotalInfo?.ProjectCompanyInfo?.ProjectName);
            }
            else if (column.ColumnName == DataColumnType.설치현황.GetDisplayAttributeInfo())
            {
                // BuildStatus is shown by its display attribute text, with the same null
                // short-circuit as the 검침주기 branch.
                result.Add($@"기준 {DataColumnType.설치현황.GetDisplayAttributeInfo()}", item.OriginalSuyonggaTotalInfo?.SuyonggaInfo?.BuildStatus.GetDisplayAttributeInfo());
                result.Add($@"대상 {DataColumnType.설치현황.GetDisplayAttributeInfo()}", item.TargetSuyonggaTotalInfo?.SuyonggaInfo?.BuildStatus.GetDisplayAttributeInfo());
            }
            else if (column.ColumnName == DataColumnType.단말기업체_구축사.GetDisplayAttributeInfo())
            {
                // The three 단말기업체 columns each draw on a different source: BuildCompanyName from
                // ProjectCompanyInfo, CompanyName from CompanyTypeDtoInfo, and AsCompanyName from
                // ProjectSuyonggaInfo.
                result.Add($@"기준 {DataColumnType.단말기업체_구축사.GetDisplayAttributeInfo()}", item.OriginalSuyonggaTotalInfo?.ProjectCompanyInfo?.BuildCompanyName);
                result.Add($@"대상 {DataColumnType.단말기업체_구축사.GetDisplayAttributeInfo()}", item.TargetSuyonggaTotalInfo?.ProjectCompanyInfo?.BuildCompanyName);
            }
            else if (column.ColumnName == DataColumnType.단말기업체_제조사.GetDisplayAttributeInfo())
            {
                // The manufacturer comes from CompanyTypeDtoInfo, not from ProjectCompanyInfo.
                result.Add($@"기준 {DataColumnType.단말기업체_제조사.GetDisplayAttributeInfo()}", item.OriginalSuyonggaTotalInfo?.CompanyTypeDtoInfo?.CompanyName);
                result.Add($@"대상 {DataColumnType.단말기업체_제조사.GetDisplayAttributeInfo()}", item.TargetSuyonggaTotalInfo?.CompanyTypeDtoInfo?.CompanyName);
            }
            else if (column.ColumnName == DataColumnType.단말기업체_AS.GetDisplayAttributeInfo())
            {
                // The after-service company comes from ProjectSuyonggaInfo on each side.
                result.Add($@"기준 {DataColumnType.단말기업체_AS.GetDisplayAttributeInfo()}", item.OriginalSuyonggaTotalInfo?.ProjectSuyonggaInfo?.AsCompanyName);
                result.Add($@"대상 {DataColumnType.단말기업체_AS.GetDisplayAttributeInfo()}", item.TargetSuyonggaTotalInfo?.ProjectSuyonggaInfo?.AsCompanyName);
            }
            else if (column.ColumnName == DataColumnType.단말기타입.GetDisplayAttributeInfo())
            {
                // DisplayType is rendered through its display attribute. It is null when
                // RemoteUnitInfo is null.
                result.Add($@"기준 {DataColumnType.단말기타입.GetDisplayAttributeInfo()}", item.OriginalSuyonggaTotalInfo?.RemoteUnitInfo?.DisplayType.GetDisplayAttributeInfo());
                result.Add($@"대상 {DataColumnType.단말기타입.GetDisplayAttributeInfo()}", item.TargetSuyonggaTotalInfo?.RemoteUnitInfo?.DisplayType.GetDisplayAttributeInfo());
            }
            else if (column.ColumnName == DataColumnType.통신타입.GetDisplayAttributeInfo())
            {
                // 통신타입 and 프로토콜 both come from CompanyInfoDtoInfo, rendered as display attribute
                // text of IspCommType and ProtocolType.
                result.Add($@"기준 {DataColumnType.통신타입.GetDisplayAttributeInfo()}", item.OriginalSuyonggaTotalInfo?.CompanyInfoDtoInfo?.IspCommType.GetDisplayAttributeInfo());
                result.Add($@"대상 {DataColumnType.통신타입.GetDisplayAttributeInfo()}", item.TargetSuyonggaTotalInfo?.CompanyInfoDtoInfo?.IspCommType.GetDisplayAttributeInfo());
            }
            else if (column.ColumnName == DataColumnType.프로토콜.GetDisplayAttributeInfo())
            {
                // ProtocolType uses the same null handling as IspCommType above.
                result.Add($@"기준 {DataColumnType.프로토콜.GetDisplayAttributeInfo()}", item.OriginalSuyonggaTotalInfo?.CompanyInfoDtoInfo?.ProtocolType.GetDisplayAttributeInfo());
                result.Add($@"대상 {DataColumnType.프로토콜.GetDisplayAttributeInfo()}", item.TargetSuyonggaTotalInfo?.CompanyInfoDtoInfo?.ProtocolType.GetDisplayAttributeInfo());
            }
            else if (column.ColumnName == DataColumnType.일련번호.GetDisplayAttributeInfo())
            {
                // The serial number comes from RemoteUnitInfo, unlike the meter serial number,
                // which comes from MeterUnitInfo.
                result.Add($@"기준 {DataColumnType.일련번호.GetDisplayAttributeInfo()}", item.OriginalSuyonggaTotalInfo?.RemoteUnitInfo?.SerialNumber);
                result.Add($@"대상 {DataColumnType.일련번호.GetDisplayAttributeInfo()}", item.TargetSuyonggaTotalInfo?.RemoteUnitInfo?.SerialNumber);
            }
            else if (column.ColumnName == DataColumnType.IMEI_UUID.GetDisplayAttributeInfo())
            {
                // ImeiUuid is exported as stored.
                result.Add($@"기준 {DataColumnType.IMEI_UUID.GetDisplayAttributeInfo()}", item.OriginalSuyonggaTotalInfo?.RemoteUnitInfo?.ImeiUuid);
                result.Add($@"대상 {DataColumnType.IMEI_UUID.GetDisplayAttributeInfo()}", item.TargetSuyonggaTotalInfo?.RemoteUnitInfo?.ImeiUuid);
            }
            else if (column.ColumnName == DataColumnType.단말기설치일시.GetDisplayAttributeInfo())
            {
                // A new DateTimeToStringConverter formats RemoteUnitInstallDate with the DATE_YMD
                // parameter. The converter returns an object, so it is wrapped in an interpolated
                // string to make a string, and a null result becomes an empty string.
                result.Add($@"기준 {DataColumnType.단말기설치일시.GetDisplayAttributeInfo()}", $@"{new DateTimeToStringConverter().Convert(item.OriginalSuyonggaTotalInfo?.SuyonggaInfo?.RemoteUnitInstallDate, null, DateTimeType.DATE_YMD, null)}");
                result.Add($@"대상 {DataColumnType.단말기설치일시.GetDisplayAttributeInfo()}", $@"{new DateTimeToStringConverter().Convert(item.TargetSuyonggaTotalInfo?.SuyonggaInfo?.RemoteUnitInstallDate, null, DateTimeType.DATE_YMD, null)}");
            }
            else if (column.ColumnName == DataColumnType.특이사항.GetDisplayAttributeInfo())
            {
                // 특이사항 and 특이내용 both come from HistoryBySuyonggaMaintenance: one takes the display
                // name of the note index, the other the note text.
                result.Add($@"기준 {DataColumnType.특이사항.GetDisplayAttributeInfo()}", item.OriginalSuyonggaTotalInfo?.HistoryBySuyonggaMaintenance?.MngNoteIndexDisplayName);
                result.Add($@"대상 {DataColumnType.특이사항.GetDisplayAttributeInfo()}", item.TargetSuyonggaTotalInfo?.HistoryBySuyonggaMaintenance?.MngNoteIndexDisplayName);
            }
            else if (column.ColumnName == DataColumnType.특이내용.GetDisplayAttributeInfo())
            {
                // MngNote is stored as written on each side.
                result.Add($@"기준 {DataColumnType.특이내용.GetDisplayAttributeInfo()}", item.OriginalSuyonggaTotalInfo?.HistoryBySuyonggaMaintenance?.MngNote);
                result.Add($@"대상 {DataColumnType.특이내용.GetDisplayAttributeInfo()}", item.TargetSuyonggaTotalInfo?.HistoryBySuyonggaMaintenance?.MngNote);
            }
            else if (column.ColumnName == DataColumnType.DEVICE_LOGGER_KEY.GetDisplayAttributeInfo())
            {
                // DeviceLoggerKey is taken from RemoteUnitInfo.
                result.Add($@"기준 {DataColumnType.DEVICE_LOGGER_KEY.GetDisplayAttributeInfo()}", item.OriginalSuyonggaTotalInfo?.RemoteUnitInfo?.DeviceLoggerKey);
                result.Add($@"대상 {DataColumnType.DEVICE_LOGGER_KEY.GetDisplayAttributeInfo()}", item.TargetSuyonggaTotalInfo?.RemoteUnitInfo?.DeviceLoggerKey);
            }
            else if (column.ColumnName == DataColumnType.CTN.GetDisplayAttributeInfo())
            {
                // Ctn is taken from RemoteUnitInfo without formatting.
                result.Add($@"기준 {DataColumnType.CTN.GetDisplayAttributeInfo()}", item.OriginalSuyonggaTotalInfo?.RemoteUnitInfo?.Ctn);
                result.Add($@"대상 {DataColumnType.CTN.GetDisplayAttributeInfo()}", item.TargetSuyonggaTotalInfo?.RemoteUnitInfo?.Ctn);
            }
            else if (column.ColumnName == DataColumnType.단말기작업자.GetDisplayAttributeInfo())
            {
                // There are three ?. links here. If any of ProjectSuyonggaInfo, RmUnitUserInfo or
                // the Total-info object is missing, the worker name is null.
                result.Add($@"기준 {DataColumnType.단말기작업자.GetDisplayAttributeInfo()}", item.OriginalSuyonggaTotalInfo?.ProjectSuyonggaInfo?.RmUnitUserInfo?.UserName);
                result.Add($@"대상 {DataColumnType.단말기작업자.GetDisplayAttributeInfo()}", item.TargetSuyonggaTotalInfo?.ProjectSuyonggaInfo?.RmUnitUserInfo?.UserName);
            }
            else if (column.ColumnName == DataColumnType.가구수.GetDisplayAttributeInfo())
            {
                // "n0" adds group separators and no decimals. For example, 1234 becomes "1,234"
                // under a culture that groups with commas. A missing SuyonggaInfo gives null
                // rather than "0".
                result.Add($@"기준 {DataColumnType.가구수.GetDisplayAttributeInfo()}", item.OriginalSuyonggaTotalInfo?.SuyonggaInfo?.HouseholdCount.ToString("n0"));
                result.Add($@"대상 {DataColumnType.가구수.GetDisplayAttributeInfo()}", item.TargetSuyonggaTotalInfo?.SuyonggaInfo?.HouseholdCount.ToString("n0"));
            }
            else if (column.ColumnName == DataColumnType.하자만료일시_계량기.GetDisplayAttributeInfo())
            {
                // The meter's defect expiry date uses the same DATE_YMD converter call as 단말기설치일시,
                // but reads MeterUnitInfo.
                result.Add($@"기준 {DataColumnType.하자만료일시_계량기.GetDisplayAttributeInfo()}", $@"{new DateTimeToStringConverter().Convert(item.OriginalSuyonggaTotalInfo?.MeterUnitInfo?.DefectExpirationDate, null, DateTimeType.DATE_YMD, null)}");
                result.Add($@"대상 {DataColumnType.하자만료일시_계량기.GetDisplayAttributeInfo()}", $@"{new DateTimeToStringConverter().Convert(item.TargetSuyonggaTotalInfo?.MeterUnitInfo?.DefectExpirationDate, null, DateTimeType.DATE_YMD, null)}");
            }
            else if (column.ColumnName == DataColumnType.하자만료일시_단말기.GetDisplayAttributeInfo())
            {
                // This is the remote unit's defect expiry date, read from RemoteUnitInfo rather
                // than MeterUnitInfo.
                result.Add($@"기준 {DataColumnType.하자만료일시_단말기.GetDisplayAttributeInfo()}", $@"{new DateTimeToStringConverter().Convert(item.OriginalSuyonggaTotalInfo?.RemoteUnitInfo?.DefectExpirationDate, null, DateTimeType.DATE_YMD, null)}");
                result.Add($@"대상 {DataColumnType.하자만료일시_단말기.GetDisplayAttributeInfo()}", $@"{new DateTimeToStringConverter().Convert(item.TargetSuyonggaTotalInfo?.RemoteUnitInfo?.DefectExpirationDate, null, DateTimeType.DATE_YMD, null)}");
            }
            else if (column.ColumnName == DataColumnType.하자만료일시_단말기_적용.GetDisplayAttributeInfo())
            {
                // The formatted date is followed by DefectExpirationDateByApplyType in
                // parentheses. A date text X and type T give "X(T)". When both are null the cell
                // still reads "()", because the parentheses are literal.
                result.Add($@"기준 {DataColumnType.하자만료일시_단말기_적용.GetDisplayAttributeInfo()}", $@"{new DateTimeToStringConverter().Convert(item.OriginalSuyonggaTotalInfo?.RemoteUnitInfo?.DefectExpirationDateByApply, null, DateTimeType.DATE_YMD, null)}({item.OriginalSuyonggaTotalInfo?.RemoteUnitInfo?.DefectExpirationDateByApplyType})");
                result.Add($@"대상 {DataColumnType.하자만료일시_단말기_적용.GetDisplayAttributeInfo()}", $@"{new DateTimeToStringConverter().Convert(item.TargetSuyonggaTotalInfo?.RemoteUnitInfo?.DefectExpirationDateByApply, null, DateTimeType.DATE_YMD, null)}({item.TargetSuyonggaTotalInfo?.RemoteUnitInfo?.DefectExpirationDateByApplyType})");
            }
            else if (column.ColumnName == DataColumnType.전화_집.GetDisplayAttributeInfo())
            {
                // The home phone uses the display property SuyTelNoDisplay, not a raw number.
                result.Add($@"기준 {DataColumnType.전화_집.GetDisplayAttributeInfo()}", item.OriginalSuyonggaTotalInfo?.SuyonggaInfo?.SuyTelNoDisplay);
                result.Add($@"대상 {DataColumnType.전화_집.GetDisplayAttributeInfo()}", item.TargetSuyonggaTotalInfo?.SuyonggaInfo?.SuyTelNoDisplay);
            }
            else if (column.ColumnName == DataColumnType.전화_휴대폰.GetDisplayAttributeInfo())
            {
                // The mobile phone uses SuyPhoneNoDisplay on each side.
                result.Add($@"기준 {DataColumnType.전화_휴대폰.GetDisplayAttributeInfo()}", item.OriginalSuyonggaTotalInfo?.SuyonggaInfo?.SuyPhoneNoDisplay);
                result.Add($@"대상 {DataColumnType.전화_휴대폰.GetDisplayAttributeInfo()}", item.TargetSuyonggaTotalInfo?.SuyonggaInfo?.SuyPhoneNoDisplay);
            }
            else if (column.ColumnName == DataColumnType.기기상태.GetDisplayAttributeInfo())
            {
                // AssetStatus is shown by its display attribute text.
                result.Add($@"기준 {DataColumnType.기기상태.GetDisplayAttributeInfo()}", item.OriginalSuyonggaTotalInfo?.RemoteUnitInfo?.AssetStatus.GetDisplayAttributeInfo());
                result.Add($@"대상 {DataColumnType.기기상태.GetDisplayAttributeInfo()}", item.TargetSuyonggaTotalInfo?.RemoteUnitInfo?.AssetStatus.GetDisplayAttributeInfo());
            }
            else if (column.ColumnName == DataColumnType.계량기작업상태.GetDisplayAttributeInfo())
            {
                // This branch alone applies ?? "", so a missing HistoryByMeterUnitMaintenance
                // gives an empty string here where other branches would store null.
                result.Add($@"기준 {DataColumnType.계량기작업상태.GetDisplayAttributeInfo()}", item.OriginalSuyonggaTotalInfo?.HistoryByMeterUnitMaintenance?.MeterStatus.GetDisplayAttributeInfo() ?? "");
                result.Add($@"대상 {DataColumnType.계량기작업상태.GetDisplayAttributeInfo()}", item.TargetSuyonggaTotalInfo?.HistoryByMeterUnitMaintenance?.MeterStatus.GetDisplayAttributeInfo() ?? "");
            }
            else
            {
                // Unknown columns keep their own name as the key, with an empty value, so there is
                // no 기준/대상 split. Dictionary.Add throws if ColumnName is null.
                result.Add(column.ColumnName, string.Empty);
            }


            // The dictionary holds two entries for a recognised column and one entry otherwise.
            return result;
        }
    }
}
