/*
 * Turns meter, user and configuration view models into string-keyed column maps for spreadsheet
 * export. Each public builder adds a fixed set of labelled cells to a dictionary the caller
 * supplies, choosing the set by server code or menu type. Two private-style helpers reshape single
 * values on the way: one maps a common code's inner management code to a processing label, and one
 * keeps only part of a colon-separated type string. Every builder uses Dictionary.Add, so the
 * dictionary passed in must not already hold any of the keys the chosen branch writes, or an
 * ArgumentException is thrown.
 */
using LanvoRix;
using FensaTia;
using System;
using System.Collections.Generic;
using System.Text;
using System.Windows;

namespace NorveVio
{
    public static partial class ExcelConvertManager
    {

        /// <summary>
        /// Fills thirteen columns for one meter replacement record. Both branches add the same keys
        /// in the same order and differ only in the processing-type cell. For servers whose
        /// GROUPNAME display attribute is "부천", and for the two named server codes, that cell is
        /// always "교체". Elsewhere ProcessingTypeToInner derives it from the work reason code. item
        /// must not be null, because the first access dereferences it directly.
        /// </summary>
        public static void MeterDeviceExportResultTempBySpaceInfo(ServerCode code,Dictionary<string, string> dic, SuyonggaTotalInfoDtoViewModel item)
        {            
            // The group-name test covers every server code tagged with that group. The two
            // explicit codes are matched here even if their group attribute differs.
            if(code.GetDisplayAttributeInfo<ServerCode>(DisplayAttrType.GROUPNAME) == "부천" || code == ServerCode.시연 || code == ServerCode.부천_운영)
            {
                // SuyonggaNumber and MeterSerialNumber have no ?? fallback, so a missing
                // SuyonggaInfo or MeterUnitInfo stores a null value rather than an empty string.
                dic.Add("수용가번호", item.SuyonggaInfo?.SuyonggaNumber);
                // The whole ?. chain becomes null when MeterUnitInfo is null, so the ?? turns a
                // missing unit into an empty cell. A present unit is formatted like "2024-03-05".
                dic.Add("작접일자", item.MeterUnitInfo?.MeterTransferDate.ToString("yyyy-MM-dd") ?? ""); ;
                dic.Add("처리구분", "교체");
                dic.Add("작업구분", item.HistoryByMeterUnitMaintenance?.WorkDivisionCodeInfo?.MstDisplayName ?? "");
                dic.Add("작업사유", item.HistoryByMeterUnitMaintenance?.WorkReason2CodeInfo?.MstDisplayName ?? "");
                // Interpolating a null result produces an empty string, so a missing maintenance
                // history gives "" instead of null.
                dic.Add("철거지침", $"{item.HistoryBySuyonggaMaintenance?.OldMeterValue}");
                dic.Add("구경", $"{item.MeterUnitInfo?.Caliber}");
                dic.Add("기물번호", item.MeterUnitInfo?.MeterSerialNumber);
                // ExportConvertDisplayType keeps only the text after the colon when the stored
                // type has exactly one colon.
                dic.Add("형식", ExportConvertDisplayType(item.MeterUnitInfo?.MeterType) ?? "");
                dic.Add("제작사", item.MeterModelInfo?.ModelName ?? "");
                dic.Add("설치지침", $"{item.HistoryBySuyonggaMaintenance?.NewMeterValue}");
                dic.Add("작업자", item.HistoryByMeterUnitMaintenance?.MeterUserInfo?.UserName ?? "");
                dic.Add("비고", "");
                return;
            }
            dic.Add("수용가번호", item.SuyonggaInfo?.SuyonggaNumber);
            dic.Add("작접일자", item.MeterUnitInfo?.MeterTransferDate.ToString("yyyy-MM-dd") ?? ""); ;
            // A null work reason code gives an empty string from ProcessingTypeToInner. A code
            // matching neither "new" nor "close" falls through to "교체".
            dic.Add("처리구분", ProcessingTypeToInner(item.HistoryByMeterUnitMaintenance?.WorkReasonCodeInfo) ?? "");
            dic.Add("작업구분", item.HistoryByMeterUnitMaintenance?.WorkDivisionCodeInfo?.MstDisplayName ?? "");
            dic.Add("작업사유", item.HistoryByMeterUnitMaintenance?.WorkReason2CodeInfo?.MstDisplayName ?? "");
            dic.Add("철거지침", $"{item.HistoryBySuyonggaMaintenance?.OldMeterValue}");
            dic.Add("구경", $"{item.MeterUnitInfo?.Caliber}");
            dic.Add("기물번호", item.MeterUnitInfo?.MeterSerialNumber);
            dic.Add("형식", ExportConvertDisplayType(item.MeterUnitInfo?.MeterType) ?? "");
            dic.Add("제작사", item.MeterModelInfo?.ModelName ?? "");
            dic.Add("설치지침", $"{item.HistoryBySuyonggaMaintenance?.NewMeterValue}");
            dic.Add("작업자", item.HistoryByMeterUnitMaintenance?.MeterUserInfo?.UserName ?? "");
            // The remark column is always written empty so that it still appears in the export.
            dic.Add("비고", "");

        }

        /// <summary>
        /// Compares the code's MstInnerMngCode with the NAME display attribute of the MeterNew and
        /// MeterClose inner types. A match returns "신규" or "폐전", and any other value returns "교체".
        /// A null view model, or an exception during lookup, returns the empty string held in str.
        /// </summary>
        private static string ProcessingTypeToInner(CommonCodeInfoDtoViewModel vm)
        {
            string str = string.Empty;
            try
            {
                if (vm == null) return str;

                if (vm.MstInnerMngCode == CommonCodeInnerType.MeterNew.GetDisplayAttributeInfo(DisplayAttrType.NAME))
                    str = "신규";
                else if (vm.MstInnerMngCode == CommonCodeInnerType.MeterClose.GetDisplayAttributeInfo(DisplayAttrType.NAME))
                    str = "폐전";
                else
                    str = "교체";

                return str;
            }
            catch (Exception ex)
            {
                return str;
            }
        }

        /// <summary>
        /// Splits value on ':' and returns the part at index only when there are exactly two parts.
        /// For example, "X:Y" gives "Y" with the default index 1 and "X" with index 0. "X" or
        /// "X:Y:Z" comes back unchanged. An index other than 0 or 1 throws inside the try, and the
        /// catch then returns the original value. A null value returns null, which callers replace
        /// with "" through ??.
        /// </summary>
        public static string? ExportConvertDisplayType(string value, int index = 1)
        {
            try
            {
                if (value == null) return null;

                string[] splited = value.Split(':');
                if (splited.Length == 2)
                {
                    return splited[index];
                }
                else
                {
                    return value;
                }
            }
            catch (Exception ex)
            {
                return value;
            }
        }

        /// <summary>
        /// For servers whose GROUPNAME display attribute is "시흥", maps the strings "1" to "4" onto
        /// fixed four-digit codes. Any other input on those servers yields an empty string, because
        /// retStr keeps its initial value. On all other servers the type string is returned
        /// unchanged. A null type returns "" before the server is checked.
        /// </summary>
        public static string? MngReplaceTypeConvert(ServerCode server,string type)
        {
            try
            {
                if (type == null) return "";
                string retStr = string.Empty;
                if (server.GetDisplayAttributeInfo<ServerCode>(DisplayAttrType.GROUPNAME) == "시흥")
                {
                    // The checks are independent ifs rather than else-ifs. Only one can match,
                    // since each compares against a different literal.
                    if (type == 1.ToString()) retStr = "0001";
                    if (type == 2.ToString()) retStr = "0003";
                    if (type == 3.ToString()) retStr = "0006";
                    if (type == 4.ToString()) retStr = "0008";
                }
                else
                {
                    retStr = type;
                }
                return retStr;
            }
            catch (Exception ex)
            {
                return "";
            }
        }

        /// <summary>
        /// Adds the fourteen columns of the manual reading bulk upload validation view, and only
        /// for that menu. Any other menu leaves dic untouched. A null item is tolerated: every cell
        /// then receives a null value.
        /// </summary>
        public static void FixColumnAdd(MenuType menu, Dictionary<string, string> dic, ManualMeterExcelRowInfoDtoViewModel item)
        {
            if (menu == MenuType.수기검침_일괄업로드_검증결과확인)
            {
                dic.Add("고지년월", item?.NotificationMonth); //0
                dic.Add("정기검침일", item?.RegularDay);//1
                dic.Add("시군구코드", item?.SiGunGuCode);//2
                dic.Add("수용가번호", item?.SuyonggaManagementNumber);//3
                dic.Add("수용가명", item?.SuyName);//4
                dic.Add("당월지침값", $"{item?.MeterValue}");//5
                dic.Add("당월사용량", $"{item?.UsagedValue}");//6
                dic.Add("검침코드", item?.GumchimCd);//7
                dic.Add("실제검침일", item?.GumchimDt);//8
                dic.Add("메모", item?.Note);//9
                dic.Add("이미지", item?.StrImgData);//10
                dic.Add("검침원명", item?.MeterManName);//11
                dic.Add("검증결과", item?.ValidStatus.GetDisplayAttributeInfo<ValidStatus>(DisplayAttrType.NAME));//12
                dic.Add("사유", item?.ValidStatusMemo);//13
            }
        }
        /// <summary>
        /// Dispatches first on the menu and then on the runtime type of vm. A vm of an unexpected
        /// type for the chosen menu adds nothing. Because the pattern match only succeeds for a
        /// non-null vm, the bound variables are never null inside each branch. Dates go through
        /// DateTimeToStringConverter with a DateTimeType parameter, and booleans go through
        /// BoolToStringConverter with a parameter holding two labels separated by '|'.
        /// </summary>
        public static void FixSystemConfigColumnAdd(MenuType menu,Dictionary<string, string> dic, object vm)
        {
            if (menu == MenuType.환경설정_권한관리)
            {
                #region 권한 설정
                if (vm is AuthorityItemInfo authority)
                {
                    dic.Add("권한대상", authority?.AuthorityTarget.GetDisplayAttributeInfo<AuthorityTarget>(DisplayAttrType.NAME) ?? "");
                    dic.Add("권한타입", authority?.AuthorityType.GetDisplayAttributeInfo<AuthorityType>(DisplayAttrType.NAME) ?? "");
                    dic.Add("권한명", authority?.AuthorityName ?? "");
                    dic.Add("권한설명", authority?.Note ?? "");
                    // The count gets a person suffix, so UserCount 5 becomes "5명".
                    dic.Add("등록 사용자 현황", $"{authority?.UserCount}명");
                    dic.Add("최초 등록일", $"{new DateTimeToStringConverter().Convert(authority?.SaveTime, null, DateTimeType.DATE_TIME_YMDHMS, null)}");
                    dic.Add("최초 등록자", authority?.SaveUserInfo?.UserName ?? "");
                    dic.Add("최종 수정일", $"{new DateTimeToStringConverter().Convert(authority?.ModifyTime, null, DateTimeType.DATE_TIME_YMDHMS, null)}");
                    dic.Add("최종 등록자", authority?.ModifyUserInfo?.UserName ?? "");
                    dic.Add("상태", $"{new BoolToStringConverter().Convert(authority.IsUse, null, "활성|비활성", null)}");

                }
                #endregion 권한 설정
            }
            else if (menu == MenuType.환경설정_사용자관리)
            {
                #region 사용자 계정 설정
                if (vm is UserItemInfoExtensionDtoViewModel user)
                {
                    // Authority cells come from the user's linked AuthorityItemInfo. When that
                    // link is missing, each falls back to an empty string through the ?? chain.
                    dic.Add("권한대상", user?.UserItem?.AuthorityItemInfo?.AuthorityTarget.GetDisplayAttributeInfo<AuthorityTarget>(DisplayAttrType.NAME) ?? "");
                    dic.Add("권한타입", user?.UserItem?.AuthorityItemInfo?.AuthorityType.GetDisplayAttributeInfo<AuthorityType>(DisplayAttrType.NAME) ?? "");
                    dic.Add("권한명", user?.UserItem?.AuthorityItemInfo?.AuthorityName ?? "");
                    dic.Add("유효기간", $"{new DateTimeToStringConverter().Convert(user?.UserItem?.ExpirationDate, null, DateTimeType.DATE_YMD, null)}");
                    dic.Add("사업소", user?.UserItem?.DivisionName ?? "");
                    // Combines company name and device type display name as "Name(Type)". Either
                    // part is empty when missing.
                    dic.Add("업체", $"{user?.UserItem?.CompanyName}({user?.DeviceType.GetDisplayAttributeInfo<DeviceType>(DisplayAttrType.NAME)})");
                    dic.Add("소속", $"{user?.UserItem?.Organization}-{user?.UserItem?.OrganizationSub})");
                    dic.Add("사용자ID", user?.UserItem?.UserID ?? "");
                    dic.Add("사용자명", user?.UserItem?.UserName ?? "");
                    dic.Add("전화번호", user?.UserItem?.DepartmentPhoneNumber ?? "");
                    dic.Add("휴대폰번호", user?.UserItem?.UserPhoneNumber ?? "");
                    dic.Add("이메일", user?.UserItem?.UserEMail ?? "");

                    // Shows the receive flag as "O" or "X" next to the number of alarm items the
                    // user receives.
                    dic.Add("알람 수신 항목", $"수신 {new BoolToStringConverter().Convert(user?.UserItem?.IsAlarmRcv, null, "O|X", null)} / {user?.UserAlarmReceiveInfoItemCount} 항목");

                    // The options text is built whenever IsAlarmRcv is not explicitly false. A
                    // null flag, or a null UserItem, therefore still produces hour and flag text.
                    // Only a false flag yields an empty cell. For example, RcvStartHour 9 and
                    // RcvEndHour 18 begin the text with "9시 ~ 18시".
                    dic.Add("알람 옵션",(user?.UserItem?.IsAlarmRcv != false)? 
                        $"{user?.UserAlarmReceiveInfo?.RcvStartHour}시 ~ {user?.UserAlarmReceiveInfo?.RcvEndHour}시 " +
                        $"/ 공휴일 {new BoolToStringConverter().Convert(user?.UserAlarmReceiveInfo?.IsHoliday, null, "O|X", null)} " +
                        $"/ 일괄수신 {new BoolToStringConverter().Convert(user?.UserAlarmReceiveInfo?.IsBulkRcv, null, "O|X", null)})":"");

                    dic.Add("비고", user?.UserItem?.Note ?? "");
                    dic.Add("최종 접속일시", $"{new DateTimeToStringConverter().Convert(user?.LastLoginDateTime, null, DateTimeType.DATE_TIME_YMDHMS, null)}");
                    dic.Add("최종 등록일", $"{new DateTimeToStringConverter().Convert(user?.UserItem?.SaveTime, null, DateTimeType.DATE_TIME_YMDHMS, null)}");
                    dic.Add("최초 등록자", user?.UserItem?.SaveUserID ?? "");
                    dic.Add("최종 수정일", $"{new DateTimeToStringConverter().Convert(user?.UserItem?.ModifyTime, null, DateTimeType.DATE_TIME_YMDHMS, null)}");
                    dic.Add("최종 등록자", user?.UserItem?.ModifyUserID ?? "");
                    dic.Add("상태", $"{new BoolToStringConverter().Convert(user?.UserItem?.IsUse, null, "활성|비활성", null)}");
                }
                #endregion 사용자 계정 설정
            }
            else if (menu == MenuType.환경설정_사업소관리)
            {
                #region 사업소 설정
                if (vm is DivisionInfoDtoViewModel div)
                {
                    dic.Add("사업소명", div?.DivisionName ?? "");
                    dic.Add("사업소 설명", div?.DivisionDesc ?? "");
                    // Each status cell pairs a current count with its total. For example,
                    // MeterManCount 3 and MeterManTotalCount 10 give "3/10명", and block counts 2
                    // and 7 give "2/7EA".
                    dic.Add("소속 검침원 현황", $"{div?.MeterManCount}/{div?.MeterManTotalCount}명");
                    dic.Add("관리 블록 현황", $"{div?.BlockCount}/{div?.BlockTotalCount}EA");
                    dic.Add("관리 법정동 현황", $"{div?.DistrictByLegalCount}/{div?.DistrictByLegalTotalCount}EA");
                    dic.Add("관리 행정동 현황", $"{div?.DistrictByAdminCount}/{div?.DistrictByAdminTotalCount}EA");

                    dic.Add("최초 등록일", $"{new DateTimeToStringConverter().Convert(div?.SaveTime, null, DateTimeType.DATE_TIME_YMDHMS, null)}");
                    dic.Add("최초 등록자", div?.SaveUserID ?? "");
                    dic.Add("최종 수정일", $"{new DateTimeToStringConverter().Convert(div?.ModifyTime, null, DateTimeType.DATE_TIME_YMDHMS, null)}");
                    dic.Add("최초 수정자", div?.ModifyUserID ?? "");
                    dic.Add("상태", $"{new BoolToStringConverter().Convert(div.IsUse, null, "활성|비활성", null)}");
                }
                #endregion 사업소 설정
            }
            else if (menu == MenuType.환경설정_업체관리)
            {
                #region 업체 설정
                if (vm is CompanyInfoDtoViewModel com)
                {
                    dic.Add("장비타입", com?.DeviceType.GetDisplayAttributeInfo<DeviceType>(DisplayAttrType.NAME) ?? "");
                    dic.Add("업체명", com?.CompanyName ?? "");
                    dic.Add("업체 설명", com?.CompanyDesc ?? "");
                    dic.Add("대행업체코드", com?.AgencyCode ?? "");
                    dic.Add("주소", com?.CompanyAddress ?? "");
                    dic.Add("역할", com?.CompanyRole ?? "");
                    dic.Add("담당부서", com?.ManagerDepartment ?? "");
                    dic.Add("담당자명", com?.ManagerName ?? "");
                    dic.Add("담당자 연락처", com?.ManagerPhoneNumber ?? "");
                    dic.Add("담당자 휴대폰번호", com?.ManagerCellPhoneNumber ?? "");
                    dic.Add("최초 등록일", $"{new DateTimeToStringConverter().Convert(com?.SaveTime, null, DateTimeType.DATE_TIME_YMDHMS, null)}");
                    dic.Add("최초 등록자", com?.SaveUserID ?? "");
                    dic.Add("최종 수정일", $"{new DateTimeToStringConverter().Convert(com?.ModifyTime, null, DateTimeType.DATE_TIME_YMDHMS, null)}");
                    dic.Add("최초 수정자", com?.ModifyUserID ?? "");
                    dic.Add("상태", $"{new BoolToStringConverter().Convert(com.IsUse, null, "활성|비활성", null)}");
                }
                #endregion 업체 설정
            }
            else if (menu == MenuType.환경설정_업체별통신타입관리)
            {
                #region 중계 서버 설정
                // Uses the same view model type as the company menu but exports only the
                // communication settings, ISP, comm type and protocol, plus audit fields.
                if (vm is CompanyInfoDtoViewModel com)
                {
                    dic.Add("업체명", com?.CompanyName ?? "");
                    dic.Add("통신사", com?.IspType.GetDisplayAttributeInfo<IspType>(DisplayAttrType.NAME) ?? "");
                    dic.Add("통신타입", com?.CommType.GetDisplayAttributeInfo<CommType>(DisplayAttrType.NAME) ?? "");
                    dic.Add("프로토콜", com?.ProtocolType.GetDisplayAttributeInfo<ProtocolType>(DisplayAttrType.NAME) ?? "");
                    dic.Add("최초 등록일", $"{new DateTimeToStringConverter().Convert(com?.SaveTime, null, DateTimeType.DATE_TIME_YMDHMS, null)}");
                    dic.Add("최초 등록자", com?.SaveUserID ?? "");
                    dic.Add("최종 수정일", $"{new DateTimeToStringConverter().Convert(com?.ModifyTime, null, DateTimeType.DATE_TIME_YMDHMS, null)}");
                    dic.Add("최초 수정자", com?.ModifyUserID ?? "");
                }
                #endregion 중계 서버 설정
            }
            else if (menu == MenuType.환경설정_공통코드관리)
            {
                #region 공통코드 설정
                if (vm is CommonCodeInfoDtoViewModel code)
                {
                    // Both halves of the index cell use the same NAME display attribute of
                    // MstIndex.
                    dic.Add("인덱스", $"{code?.MstIndex.GetDisplayAttributeInfo<CommonIndex>(DisplayAttrType.NAME)}({code?.MstIndex.GetDisplayAttributeInfo<CommonIndex>(DisplayAttrType.NAME)})");
                    dic.Add("항목코드", code?.MstCode ?? "");
                    // Writes the item name with its display name in parentheses. A missing part
                    // leaves an empty slot, as in "Name()".
                    dic.Add("항목명(표시명)", $"{code?.MstName}({code?.MstDisplayName})");
                    dic.Add("항목설명", code?.MstNote ?? "");
                    dic.Add("등록타입", code?.MstType.GetDisplayAttributeInfo<MstType>(DisplayAttrType.NAME) ?? "");
                    dic.Add("내부관리코드", code?.MstInnerMngCode ?? "");
                    dic.Add("읽기전용 여부", $"{new BoolToStringConverter().Convert(code.IsReadOnly, null, "Y|N", null)}");
                    dic.Add("최초 등록일", $"{new DateTimeToStringConverter().Convert(code?.SaveTime, null, DateTimeType.DATE_TIME_YMDHMS, null)}");
                    dic.Add("최초 등록자", code?.SaveUserID ?? "");
                    dic.Add("최종 수정일", $"{new DateTimeToStringConverter().Convert(code?.ModifyTime, null, DateTimeType.DATE_TIME_YMDHMS, null)}");
                    dic.Add("최초 수정자", code?.ModifyUserID ?? "");
                }
                #endregion 공통코드 설정
            }
            else if (menu == MenuType.환경설정_라이선스관리)
            {
                #region 라이선스 설정
                // The license view model is accessed without ?. because the pattern match already
                // guarantees it is non-null.
                if (vm is LicenseInfoDtoViewModel lic)
                {
                    dic.Add("사업-사업연도", lic.BizYear ?? "");
                    dic.Add("사업-사업명", lic.ProjectName ?? "");
                    dic.Add("사업-품목", lic.ProjectItem ?? "");
                    dic.Add("사업-품목명", lic.ProjectItemName ?? "");
                    // Numeric quantities are interpolated, so they appear in their default string
                    // form rather than as numbers.
                    dic.Add("사업-수량", $"{lic.ProjectQuantity}");
                    dic.Add("사업-준공년월", lic.CompletionMonth ?? "");
                    dic.Add("유지보수-품목", lic.MaintenanceItem ?? "");
                    dic.Add("유지보수-품목명", lic.MaintenanceItemName ?? "");
                    dic.Add("유지보수-수량", $"{lic.MaintenanceQuantity}");
                    dic.Add("유지보수-물품식별번호", lic.GoodsIdentNo ?? "");
                    dic.Add("유지보수-물품링크", lic.GoodsIdentNoQueryLinkAddress ?? "");
                    dic.Add("유지보수-시작월", lic.MaintenanceStartMonth ?? "");
                    dic.Add("유지보수-종료월", lic.MaintenanceEndMonth ?? "");
                    dic.Add("비고", lic.Note ?? "");
                }
                #endregion 라이선스 설정
            }
        }
        /// <summary>
        /// Adds the five monthly billing link history columns, and only for that menu. The
        /// dictionary holds object values, but every cell added here is a string or null. item must
        /// not be null.
        /// </summary>
        public static void AnsungFixColumnAdd(MenuType menu, Dictionary<string, object> dic, SuyonggaTotalInfoDtoViewModel item)
        {
            if (menu == MenuType.월과금사용량연계이력)
            {
                // The city code cell takes MstCode directly and can store null when CityCdInfo is
                // missing.
                dic.Add("시군구코드", item.CityCdInfo?.MstCode);
                dic.Add("수용가번호", item.SuyonggaInfo?.SuyonggaNumber);
                // A missing history item or send record collapses the chain to null, which gives
                // an empty date. Otherwise the metering date is written as yyyy-MM-dd.
                dic.Add("검침일자", item.MonthlyChargeLinkHistoryItem?.MonthChargeGumchimSend?.MeteringDate.ToString("yyyy-MM-dd") ?? "");
                // The current and previous meter values are interpolated, so a missing send record
                // leaves both cells as empty strings.
                dic.Add("당월지침", $"{item.MonthlyChargeLinkHistoryItem?.MonthChargeGumchimSend?.NowMeteringValue}");
                dic.Add("전월지침", $"{item.MonthlyChargeLinkHistoryItem?.MonthChargeGumchimSend?.BeforeMeteringValue}");
            }
        }
    }
}
