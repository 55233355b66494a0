/*
 * Builds one export row per meter record by adding columns to a dictionary the caller supplies.
 * The three tax-export methods pick a column layout from the server code's GROUPNAME display
 * attribute, and one of them falls back to the local/test server codes and then to a default
 * layout. The detail method adds object-valued columns taken mostly from the install-result
 * record. Every column goes in through Dictionary.Add, so the dictionary must not already hold any
 * of these keys, or the call throws ArgumentException partway through. Two private helpers
 * reformat a reading date and a list of abnormal reasons.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using LanvoRix;

namespace NorveVio
{
    public static partial class ExcelConvertManager
    {
        /// <summary>
        /// Branches are tried in order: the three group names first, then the local/test server
        /// codes, then the default layout. A server code whose group name matches one of the three
        /// never reaches the local/test check. Only the first branch uses item?., and later lines
        /// dereference item directly, so item must be non-null.
        /// </summary>
        public static void MeterDeviceExportResultTempByTax(ServerCode code, Dictionary<string, string> dic, SuyonggaTotalInfoDtoViewModel item)
        {
            string? oldMeterValue, noMeterStatus;
            
            if (code.GetDisplayAttributeInfo(DisplayAttrType.GROUPNAME) == "인천")
            {
                dic.Add("사업소명", item?.BlockInfo?.DivisionName);
                dic.Add("고객번호", item.SuyonggaInfo?.SuyPk2);
                dic.Add("수전번호", item.MeterUnitInfo?.FaucetNumber);
                dic.Add("자원구분", "상수도");
                dic.Add("물건번호", item.MeterUnitInfo?.ItemNumber);
                dic.Add("수전순번", item.SuyonggaInfo?.SuyPk3);
                dic.Add("자원순번", item.SuyonggaInfo?.SuyPk4);
                dic.Add("물건번호1", item.MeterUnitInfo?.ItemNumber);
                // The ?. on MeterUnitInfo short-circuits the whole Replace chain, so missing meter
                // info yields a null value. When meter info is present, MeterSerialNumber must be
                // non-null. Each Replace removes its two letters anywhere in the string, not only
                // at the start, so "IW12345" becomes "12345" and "1ID2" becomes "12".
                dic.Add("계량기번호", item.MeterUnitInfo?.MeterSerialNumber.Replace("IW", "").Replace("ID", "").Replace("IS", "").Replace("IU", "").Replace("IB", "").Replace("IE", "").Replace("IT", ""));
                dic.Add("구경", ExportConvertDisplayType(item.MeterUnitInfo?.CaliberCode, 1) ?? "");
                dic.Add("제작회사", item.MeterModelInfo?.ModelName ?? "");
                dic.Add("계량기형식", ExportConvertDisplayType(item.MeterUnitInfo?.MeterType, 1) ?? "");
                // The result is empty when there is no suyongga maintenance history or its
                // OldMeterValue is null. It is also empty when the value's text is exactly
                // "-9999999". Otherwise it is that text, so 1234 gives "1234". The result is never
                // null, so the ?? "" on the next line never applies.
                oldMeterValue = item.HistoryBySuyonggaMaintenance is not { OldMeterValue: not null } ? "" : $"{item.HistoryBySuyonggaMaintenance?.OldMeterValue}" == "-9999999" ? "" : $"{item.HistoryBySuyonggaMaintenance?.OldMeterValue}";
                dic.Add("철거지침", oldMeterValue ?? "");
                // Interpolating a null value gives an empty string, so this column is blank rather
                // than null when history is missing.
                dic.Add("설치지침", $"{item?.HistoryBySuyonggaMaintenance?.NewMeterValue}");
                dic.Add("교체일자", item?.HistoryBySuyonggaMaintenance?.BaseDateTime.ToString("yyyyMMdd") ?? "");
                dic.Add("통보일", DateTime.Today.ToString("yyyyMMdd") ?? "");
                dic.Add("봉인여부", "봉인(문자)");
                dic.Add("봉인번호", item?.MeterUnitInfo?.SealNumber ?? "");
                dic.Add("교체사유", item.HistoryByMeterUnitMaintenance?.WorkReasonCodeInfo?.MstDisplayName ?? "");
                // A 14-character value keeps only its first 12 characters. Values of any other
                // length, and null, pass through unchanged, with null written as "".
                string upDatedtm = item?.SuyonggaInfo?.UpdateSkipReleaseDt;
                if (upDatedtm?.Length == 14) {
                    upDatedtm = upDatedtm.Substring(0, 12);
                }
                dic.Add("수전변경사항반영일", upDatedtm ?? "");
                // Both expiry columns take the same MeterExpireDate value, and it may be stored as
                // null because it has no ?? fallback.
                dic.Add("주계량기유효만료년일", item.MeterUnitInfo?.MeterExpireDate);
                dic.Add("자계량기유효만료년일", item.MeterUnitInfo?.MeterExpireDate);
                // Produces "UserName(UserID)" from the meter maintenance user, or an empty string
                // when there is no maintenance history or no user info.
                noMeterStatus = item.HistoryByMeterUnitMaintenance?.MeterUserInfo == null ? "" : $"{item.HistoryByMeterUnitMaintenance?.MeterUserInfo.UserName}" + "(" + $"{item.HistoryByMeterUnitMaintenance?.MeterUserInfo.UserID}" + ")";
                dic.Add("기타사항", noMeterStatus ?? "");
            }
            else if (code.GetDisplayAttributeInfo(DisplayAttrType.GROUPNAME) == "부천")
            {
                // Both the install date and the removal date come from MeterTransferDate, and the
                // caliber comes from the install-result record's new-meter value.
                dic.Add("구코드", item.SuyonggaInfo?.SuyPk1);
                dic.Add("수용가번호(12자리)", item.SuyonggaInfo?.SuyPk3);
                dic.Add("설치계량기번호", item.MeterUnitInfo?.MeterSerialNumber);
                dic.Add("설치구분코드(4자리)", item.HistoryByMeterUnitMaintenance?.WorkReasonCodeInfo?.MstCode);
                dic.Add("설치일(8자리)", item.MeterUnitInfo?.MeterTransferDate.ToString("yyyyMMdd") ?? "");
                dic.Add("설치지침(숫자만)", $"{item.HistoryBySuyonggaMaintenance?.NewMeterValue}");
                dic.Add("철거지침(숫자만)", $"{item.HistoryBySuyonggaMaintenance?.OldMeterValue}");
                dic.Add("철거일(8자리)", item.MeterUnitInfo?.MeterTransferDate.ToString("yyyyMMdd") ?? "");
                dic.Add("구경(숫자만)", $"{item.MeterModelInstallRstInfo?.NewMeterGuNo}");
                dic.Add("수전번호(변경만 입력)", "");
                dic.Add("계량기종류코드(4자리)", ExportConvertDisplayType(item.MeterUnitInfo?.MeterType, 0) ?? "");
                // PadLeft adds leading zeros up to four characters, so "12" becomes "0012" while a
                // longer code is left as is. When model info is missing the value is "", but if
                // model info exists its ModelCode must be non-null.
                dic.Add("제작회사코드(4자리)", item.MeterModelInfo?.ModelCode.PadLeft(4, '0') ?? "");
            }
            else if (code.GetDisplayAttributeInfo(DisplayAttrType.GROUPNAME) == "안성")
            {
                // meterGubun is true when the work reason's inner management code equals the NAME
                // attribute of CommonCodeInnerType.MeterClose. In that case the install-side
                // columns below are blanked, while the removal reading, meter type and
                // manufacturer code are still written.
                bool meterGubun = item.HistoryByMeterUnitMaintenance?.WorkReasonCodeInfo?.MstInnerMngCode == CommonCodeInnerType.MeterClose.GetDisplayAttributeInfo(DisplayAttrType.NAME);

                dic.Add("시군구코드", item.SuyonggaInfo?.SuyPk1);
                dic.Add("수용가번호(13자리)", item.SuyonggaInfo?.SuyPk2);
                dic.Add("설치계량기번호", meterGubun ? string.Empty : item.MeterUnitInfo?.MeterSerialNumber);
                dic.Add("설치구분코드(2자리)", meterGubun ? string.Empty : item.HistoryByMeterUnitMaintenance?.WorkDivisionCodeInfo?.MstCode);
                dic.Add("설치지침(숫자만)", meterGubun ? string.Empty : $"{item.HistoryBySuyonggaMaintenance?.NewMeterValue}");
                dic.Add("철거지침(숫자만)", $"{item.HistoryBySuyonggaMaintenance?.OldMeterValue}");
                dic.Add("구경코드(2자리)", meterGubun ? string.Empty : ExportConvertDisplayType(item.MeterUnitInfo?.CaliberCode, 0) ?? "");
                dic.Add("계량기종류코드(2자리)", ExportConvertDisplayType(item.MeterUnitInfo?.MeterType, 0) ?? "");
                dic.Add("제작회사코드(2자리)", item.MeterModelInfo?.ModelCode ?? "");
                dic.Add("교체사유코드(2자리)", meterGubun ? string.Empty : item.HistoryByMeterUnitMaintenance?.WorkReasonCodeInfo?.MstCode);
                // The conditional operator binds more loosely than ??, so this reads as meterGubun
                // ? "" : (date ?? "").
                dic.Add("교체일자(8자리)", meterGubun ? string.Empty : item.MeterUnitInfo?.MeterTransferDate.ToString("yyyyMMdd") ?? "");
            }
            else if ((code == ServerCode.로컬 || code == ServerCode.테스트서버))
            {
                dic.Add("구코드", item.SuyonggaInfo?.SuyPk1);
                dic.Add("수용가번호(12자리)", item.SuyonggaInfo?.SuyPk3);
                dic.Add("설치계량기번호", item.MeterUnitInfo?.MeterSerialNumber);
                dic.Add("설치구분코드(4자리)", item.HistoryByMeterUnitMaintenance?.WorkReasonCodeInfo?.MstCode);
                dic.Add("설치일(8자리)", item.MeterUnitInfo?.MeterTransferDate.ToString("yyyyMMdd") ?? "");
                dic.Add("설치지침(숫자만)", $"{item.HistoryBySuyonggaMaintenance?.NewMeterValue}");
                dic.Add("철거지침(숫자만)", $"{item.HistoryBySuyonggaMaintenance?.OldMeterValue}");
                dic.Add("철거일(8자리)", item.MeterUnitInfo?.MeterTransferDate.ToString("yyyyMMdd") ?? "");
                dic.Add("구경(숫자만)", $"{item.MeterUnitInfo?.Caliber}");
                dic.Add("수전번호(변경만 입력)", "");
                dic.Add("계량기종류코드(4자리)", ExportConvertDisplayType(item.MeterUnitInfo?.MeterType, 0) ?? "");
                dic.Add("제작회사코드(4자리)", item.MeterModelInfo?.ModelCode.PadLeft(4, '0') ?? "");
            }
            else
            {
                // The default layout writes its own key names and a longer column list. Many of
                // its columns are fixed empty strings, and the meter note column is always the
                // constant shown.
                dic.Add("구코드", item.SuyonggaInfo?.SuyPk1);
                dic.Add("수용가번호", item.SuyonggaInfo?.SuyPkFull);
                dic.Add("설치계량기번호", item.MeterUnitInfo?.MeterSerialNumber);
                dic.Add("설치구분코드", item.HistoryByMeterUnitMaintenance?.WorkReasonCode ?? "");
                dic.Add("설치일", item.MeterUnitInfo?.MeterTransferDate.ToString("yyyyMMdd") ?? "");
                dic.Add("설치지침", $"{item.HistoryBySuyonggaMaintenance?.NewMeterValue}");
                dic.Add("철거지침", $"{item.HistoryBySuyonggaMaintenance?.OldMeterValue}");
                dic.Add("철거일", item.MeterUnitInfo?.MeterTransferDate.ToString("yyyyMMdd") ?? "");
                dic.Add("구경", ExportConvertDisplayType(item.MeterUnitInfo?.CaliberCode, 1) ?? "");
                dic.Add("수전번호", "");
                dic.Add("계량기종류코드", ExportConvertDisplayType(item.MeterUnitInfo?.MeterType, 1) ?? "");
                dic.Add("제작회사코드", "");
                dic.Add("계량기위치", "");
                dic.Add("계량기비고", "스마트 미터링");
                dic.Add("교체자", "");
                dic.Add("관리번호", "");
                dic.Add("봉인번호", item.MeterUnitInfo?.SealNumber ?? "");
                dic.Add("계량기타입코드", "");
                dic.Add("검침입력종류", "");
                dic.Add("단말기제작회사", "");
                dic.Add("단말기교체일", "");
                dic.Add("단말기번호", "");
            }
        }

        /// <summary>
        /// MeterModelInstallRstInfo is dereferenced without ?. for the verification result, the
        /// abnormal reasons and the estimate, so it must be non-null. Values are stored as objects,
        /// so readings and usage keep whatever type the install-result properties have.
        /// </summary>
        public static void MeterDeviceExportResultTempByDetail(ServerCode code, Dictionary<string, object> dic, SuyonggaTotalInfoDtoViewModel item)
        {
            dic.Add("교체일", item.MeterUnitInfo?.MeterTransferDate.ToString("yyyy-MM-dd") ?? "");
            dic.Add("작업사유", item.HistoryByMeterUnitMaintenance?.WorkReasonCodeInfo?.MstDisplayName ?? "");
            dic.Add("검증결과", $"{item.MeterModelInstallRstInfo.VerificationRst}");
            // The helper returns "" for no reasons or a leading NONE, so the ?? "" here only
            // covers a null result.
            dic.Add("비정상 사유", FormatAbnormalReasons(item.MeterModelInstallRstInfo.AbnormalReasons) ?? "");
            dic.Add("수용가번호", item.SuyonggaInfo?.SuyPk2);
            dic.Add("수용가명", item.SuyonggaInfo?.SuyName);
            dic.Add("수용가주소(도로명)", item.SuyonggaInfo?.SuyAddr1);
            // A missing SuyonggaInfo makes the display-name lookup null, and that null is then
            // written as "".
            dic.Add("검침주기", item.SuyonggaInfo?.MeterPeriod.GetDisplayAttributeInfo(DisplayAttrType.NAME) ?? "");
            dic.Add("구경(윔즈)", item.MeterModelInstallRstInfo?.OldMeterGuNo);
            dic.Add("구경(설치 계량기)", item.MeterModelInstallRstInfo?.NewMeterGuNo);
            dic.Add("철거 기물번호", item.MeterModelInstallRstInfo?.OldMeterSn ?? "");
            dic.Add("설치 기물번호", item.MeterModelInstallRstInfo?.NewMeterSn ?? "");
            dic.Add("직전지침", item.MeterModelInstallRstInfo?.BeforeMeterValue);
            dic.Add("철거지침", item.MeterModelInstallRstInfo?.OldMeterValue);
            dic.Add("설치지침", item.MeterModelInstallRstInfo?.NewMeterValue);
            // An eight-digit yyyyMMdd reading date is rewritten with dashes, a blank value becomes
            // "", and any other text is kept as is.
            dic.Add("직전 검침일(윔즈)", FormatGumchimDt(item.MeterModelInstallRstInfo?.BeforeGumchimDt));
            dic.Add("직전 사용량(윔즈)", item.MeterModelInstallRstInfo?.BeforeUsagedValue);
            // The explicit conversion stores the estimate as int?, so the cell holds an integer
            // rather than the property's own type.
            dic.Add("예상 사용량", (int?)item.MeterModelInstallRstInfo.EstimatedUsagedValue);
        }

        //25.02.20 AI사업추가
        public static void NewMeterDeviceExportResultTempByTax(ServerCode code, Dictionary<string, string> dic, SuyonggaTotalInfoDtoViewModel item)
        {

            // Only the two listed group names produce columns. For any other server code the
            // dictionary is left unchanged.
            if (code.GetDisplayAttributeInfo(DisplayAttrType.GROUPNAME) == "안성" || code.GetDisplayAttributeInfo(DisplayAttrType.GROUPNAME) == "개발서버")
            {
                dic.Add("시군구코드", item.SuyonggaInfo?.SuyPk1);
                dic.Add("수용가번호(13자리)", item.SuyonggaInfo?.SuyPk2);
                dic.Add("수용가명", item.SuyonggaInfo?.SuyName);
                // Dashes are stripped from the display form of the number, so "02-123-4567"
                // becomes "021234567", and a null number stays null.
                dic.Add("전화번호", item.SuyonggaInfo?.SuyTelNoDisplay?.Replace("-", ""));
                dic.Add("휴대폰", item.SuyonggaInfo?.SuyPhoneNoDisplay?.Replace("-", ""));
                dic.Add("주소(도로명)", item.SuyonggaInfo?.SuyAddr1);
                dic.Add("주소(지번)", item.SuyonggaInfo?.SuyAddr2);
                dic.Add("설치계량기번호", item.MeterUnitInfo?.MeterSerialNumber);
                // The install division code is always the fixed value "01" in this layout,
                // whatever the record holds.
                dic.Add("설치구분코드(2자리)", "01");
                dic.Add("설치일(8자리)", item.MeterUnitInfo?.MeterTransferDate.ToString("yyyyMMdd") ?? "");
                dic.Add("설치지침(숫자만)", $"{item.HistoryBySuyonggaMaintenance?.NewMeterValue}");
                dic.Add("구경코드(2자리)", ExportConvertDisplayType(item.MeterUnitInfo?.CaliberCode, 0) ?? "");
                dic.Add("수전번호", "");
                dic.Add("계량기종류코드(2자리)", ExportConvertDisplayType(item.MeterUnitInfo?.MeterType, 0) ?? "");
                dic.Add("제작회사코드(2자리)", item.MeterModelInfo?.ModelCode ?? "");
                dic.Add("업종코드(2자리)", ExportConvertDisplayType(item.MeterUnitInfo?.BusinessSectorCode, 0) ?? "");
                dic.Add("건물용도코드(2자리)", item.MeterModelInstallRstInfo?.BuildUseCodeInfo?.MstCode ?? "");
                dic.Add("검침원코드(2자리)", ExportConvertDisplayType(item.SuyonggaInfo?.MeterManCode, 0) ?? "");
                dic.Add("대행업소코드(2자리)", item.CompanyInfoDtoInfo?.AgencyCodeInfo?.MstCode ?? "");
                dic.Add("하수업종(2자리)", "");
            } 
        }

        //25.07.24 계량기 재등록 추가
        public static void MeterUnitReRegistExportResultTempByTax(ServerCode code, Dictionary<string, string> dic, SuyonggaTotalInfoDtoViewModel item)
        {

            // All values come from ReRegistSiteInfo, as an original ("기존") set and a target ("변경")
            // set. Any other server code adds nothing.
            if (code.GetDisplayAttributeInfo(DisplayAttrType.GROUPNAME) == "안성" || code.GetDisplayAttributeInfo(DisplayAttrType.GROUPNAME) == "개발서버")
            {
                // Both business-sector codes are converted up front because the target code is
                // written only when it differs from the original.
                string? oriBusinessSectorCode = ExportConvertDisplayType(item.ReRegistSiteInfo?.OriBusinessSectorCodeInfo?.MstCode, 0);
                string? tgtBusinessSectorCode = ExportConvertDisplayType(item.ReRegistSiteInfo?.TgtBusinessSectorCodeInfo?.MstCode, 0);

                dic.Add("시군구코드", item.ReRegistSiteInfo?.SuyPk1);
                dic.Add("수용가번호(13자리)", item.ReRegistSiteInfo?.SuyPk2);
                dic.Add("기존 수용가명", item.ReRegistSiteInfo?.OriSuyName);
                dic.Add("기존 전화번호", item.ReRegistSiteInfo?.OriSuyTelNoDisplay?.Replace("-", ""));
                dic.Add("기존 휴대폰", item.ReRegistSiteInfo?.OriSuyPhoneNoDisplay?.Replace("-", ""));
                dic.Add("기존 수전번호", "");
                dic.Add("기존 업종코드(2자리)", oriBusinessSectorCode ?? "");
                dic.Add("기존 계량기번호", item.ReRegistSiteInfo?.OriMeterSerialNumber);
                dic.Add("기존 구경코드(2자리)", ExportConvertDisplayType(item.ReRegistSiteInfo?.OriMeterGuDefine?.MeterGuCode, 0) ?? "");
                dic.Add("기존 계량기종류코드(2자리)", ExportConvertDisplayType(item.ReRegistSiteInfo?.OriMeterType, 0) ?? "");
                dic.Add("기존 제작회사코드(2자리)", item.ReRegistSiteInfo?.OriModelInfo?.ModelCode ?? "");
                // A missing re-registration record gives "" through the ?? fallback. Otherwise the
                // expiry date is formatted as year and month only.
                dic.Add("기존 유효년월", item.ReRegistSiteInfo?.OriMeterExpireDate.ToString("yyyyMM") ?? "");
                dic.Add("재등록후변공여부", item.ReRegistSiteInfo?.DisplayIsChanged ?? "");
                dic.Add("현장지침", $"{item.ReRegistSiteInfo?.TgtInstallMeterValue}");
                dic.Add("등록일(8자리)", item.ReRegistSiteInfo?.SaveTime.ToString("yyyyMMdd") ?? "");

                dic.Add("변경 수용가명", item.ReRegistSiteInfo?.TgtSuyName);
                dic.Add("변경 전화번호", item.ReRegistSiteInfo?.TgtSuyTelNoDisplay?.Replace("-", ""));
                dic.Add("변경 휴대폰", item.ReRegistSiteInfo?.TgtSuyPhoneNoDisplay?.Replace("-", ""));
                dic.Add("변경 수전번호", "");
                // Equal codes, including both null, give an empty column, so "03" against "03"
                // writes "" while "03" against "05" writes "05".
                if (oriBusinessSectorCode != tgtBusinessSectorCode) {
                    dic.Add("변경 업종코드(2자리)", tgtBusinessSectorCode ?? "");
                }
                else
                {
                    dic.Add("변경 업종코드(2자리)", "");
                }
                dic.Add("변경 계량기번호", item.ReRegistSiteInfo?.TgtMeterSerialNumber);
                dic.Add("변경 구경코드(2자리)", ExportConvertDisplayType(item.ReRegistSiteInfo?.TgtMeterGuDefine?.MeterGuCode, 0) ?? "");
                dic.Add("변경 계량기종류코드(2자리)", ExportConvertDisplayType(item.ReRegistSiteInfo?.TgtMeterType, 0) ?? "");
                dic.Add("변경 제작회사코드(2자리)", item.ReRegistSiteInfo?.TgtModelInfo?.ModelCode ?? "");
                dic.Add("변경 유효년월", item.ReRegistSiteInfo?.TgtMeterExpireDate.ToString("yyyyMM") ?? "");
            }
        }


        #region Private Method
        /// <summary>
        /// TryParseExact accepts only exactly eight characters in yyyyMMdd form under the invariant
        /// culture. A parsed value comes back as the same digits split 4-2-2 with dashes, while
        /// text that already has dashes fails the parse and is returned unchanged.
        /// </summary>
        private static string FormatGumchimDt(string? raw)
{
    if (string.IsNullOrWhiteSpace(raw)) return "";

    if (DateTime.TryParseExact(
            raw,
            "yyyyMMdd",
            System.Globalization.CultureInfo.InvariantCulture,
            System.Globalization.DateTimeStyles.None,
            out var d))
    {
        return d.ToString("yyyy-MM-dd");
    }

    return raw; // fallback (예상치 못한 포맷이면 원본 유지)
}

        /// <summary>
        /// Returns "" when the IsNullOrEmpty check is true, or when the first element is NONE,
        /// regardless of what follows it. Otherwise the elements' ToString texts are joined with ",
        /// ", so a two-element list gives "A, B".
        /// </summary>
        private static string? FormatAbnormalReasons(List<AbnormalReason> list)
        {
            if (list.IsNullOrEmpty()) return "";
            if (list.FirstOrDefault() == AbnormalReason.NONE) return "";

            return string.Join(", ", list);
        }
        #endregion
    }

}
