/*
 * Builds one Excel export row by adding header-to-cell-text pairs to a dictionary that the caller
 * supplies, with one FixColumnAdd overload for each view-model type. The compiler picks the
 * overload from the item's static type. Many overloads then check the MenuType and add nothing
 * when the menu doesn't match, so the caller must tolerate an unchanged dictionary. Every column
 * goes in through Dictionary.Add, which throws ArgumentException on a duplicate key, so the
 * dictionary must not already hold any of these headers. Null handling differs by column: some
 * fall back to an empty string, some to a placeholder, and some store null itself.
 */
using LanvoRix;
using FensaTia;
using System;
using System.Collections.Generic;
using System.Text;
using System.Windows;
// ReSharper disable InconsistentNaming

namespace NorveVio
{
    /// <summary>
    ///     엑셀 변환에 추가적으로 필요한 컬럼에 대한 추가처리가 필요한 경우 이곳에서 정의
    /// </summary>
    public static partial class ExcelConvertManager
    {
        /// <summary>
        ///     MenuType 에 따라 handling 되는게 다르기 때문에 처리
        /// </summary>
        public static void FixColumnAdd(MenuType menu, Dictionary<string, string> dic, ProjectCompanyInfoDtoViewModel item)
        {
            // 업체별 전체 프로젝트 현황
            if (menu == MenuType.사업정보등록관리)
            {
                // Company-wide project rows: a null name becomes an empty cell rather than a null
                // value in the dictionary.
                dic.Add("단말기업체", item.AggregatedCompanyName ?? "");
                // The enum's display text comes from GetDisplayAttributeInfo; a null result is
                // replaced with an empty cell.
                dic.Add("진행현황", item.ProgressStatus.GetDisplayAttributeInfo() ?? "");
                // The date is formatted as four-digit year, month and day joined by dashes.
                dic.Add("계약일", item.ContractDate.ToString("yyyy-MM-dd") ?? "");
                // Interpolating the null-conditional chain turns a missing ProjectBudget or
                // BudgetCost into an empty string. A present cost uses its default culture
                // formatting.
                dic.Add("사업비(백만)", $"{item.ProjectBudget?.BudgetCost}");
                dic.Add("통신계획", item.CommunicationPlan ?? "");
                // 세부내용 처리
                dic.Add("목표 수신율(%)", item.ObjectiveReceiveRate.ToString("n0") ?? "");
                // If DetailByCompany is null, the whole chain is null and the cell is empty.
                // Otherwise "n0" gives a rounded number with group separators, e.g. 12345 becomes
                // "12,345" under a comma-grouping culture.
                dic.Add("계약 수량(%)", item.DetailByCompany?.ContractCount.ToString("n0") ?? "");
                // Combines count and ratio into one cell, e.g. count 1200 and ratio 85 give
                // "1,200전 85%". String concatenation treats nulls as empty, so a missing
                // DetailByCompany yields "전 %" rather than an empty cell.
                dic.Add("준공(설치) 수량(%)", item.DetailByCompany?.InstallCount.ToString("n0") + "전 " + item.DetailByCompany?.InstallRatio.ToString("n0") + "%");
                // Same count-plus-ratio format as the installation column, built from the
                // operation figures.
                dic.Add("운영수량(%)", item.DetailByCompany?.OperationCount.ToString("n0") + "전 " + item.DetailByCompany?.OperationRatio.ToString("n0") + "%");
            }

            // 프로젝트 현황 세부현황
            else if (menu == MenuType.계량기사업등록관리_상세보기)
            {
                // This menu exports the contract date and the completion due date as separate
                // columns. Project05 exports only the contract date.
                dic.Add("계량기업체", item.BuildCompanyName ?? "");
                // Unlike the company-wide branch, this one adds the completion due date and the
                // jurisdiction area, and it has no communication plan or target rate.
                dic.Add("진행현황", item.ProgressStatus.GetDisplayAttributeInfo() ?? "");
                dic.Add("계약일", item.ContractDate.ToString("yyyy-MM-dd") ?? "");
                // Formatted exactly like the contract date so the two date columns read alike.
                dic.Add("준공(예정)일", item.CompleteDueDate.ToString("yyyy-MM-dd") ?? "");
                dic.Add("사업비(백만)", $"{item.ProjectBudget?.BudgetCost}");
                dic.Add("관할지역", item.JurisdictionArea ?? "");
                // 세부내용 처리
                dic.Add("계약 수량", item.DetailByCompany?.ContractCount.ToString("n0") ?? "");
                // Job counts split by reason. A missing DetailByCompany leaves both cells empty.
                dic.Add("작업사유:폐전", item.DetailByCompany?.ClosureJobCnt.ToString("n0") ?? "");
                dic.Add("작업사유:교체", item.DetailByCompany?.ReplaceJobCnt.ToString("n0") ?? "");
            }
        }

        /// <summary>
        ///     단말기 AS업체 대상관리 (목록, 등록/수정): 사업 업체 목록 한 행, 화면 그리드의 컬럼
        /// </summary>
        public static void FixColumnAdd(MenuType menu, Dictionary<string, string> dic, ASCompanyProjectCompanyInfoDtoViewModel item)
        {
            // This overload ignores the menu argument, so every call adds all twelve columns. The
            // completion count has no null fallback.
            dic.Add("AS완료건수", item.CompleteCount.ToString("n0"));
            // Every ProjectInfo access is null-conditional, so a missing ProjectInfo leaves each
            // project column empty instead of throwing.
            dic.Add("사업ID", $"{item.ProjectInfo?.ProjectId}");
            dic.Add("사업명", item.ProjectInfo?.ProjectName ?? "");
            dic.Add("사업설명", item.ProjectInfo?.ProjectDesc ?? "");
            // The null-conditional operator skips GetDisplayAttributeInfo entirely when
            // ProjectInfo is null.
            dic.Add("사업유형", item.ProjectInfo?.ProjectType.GetDisplayAttributeInfo() ?? "");
            dic.Add("진행현황", item.ProjectInfo?.ProgressStatus.GetDisplayAttributeInfo() ?? "");
            dic.Add("계약정보", item.ProjectInfo?.ContractInfo ?? "");
            // The format specifier inside the interpolation applies to the date itself, and a null
            // ProjectInfo or date yields an empty string. The five date columns below all work
            // this way.
            dic.Add("시작일", $"{item.ProjectInfo?.StartDate:yyyy-MM-dd}");
            dic.Add("종료일", $"{item.ProjectInfo?.EndDate:yyyy-MM-dd}");
            dic.Add("계약일", $"{item.ProjectInfo?.ContractDate:yyyy-MM-dd}");
            dic.Add("준공예정일", $"{item.ProjectInfo?.CompleteDueDate:yyyy-MM-dd}");
            dic.Add("준공일", $"{item.ProjectInfo?.CompleteDate:yyyy-MM-dd}");
        }

        /// <summary>
        ///     MenuType 에 따라 handling 되는게 다르기 때문에 처리
        /// </summary>
        public static void FixColumnAdd(MenuType menu, Dictionary<string, string> dic, MeterRemainingDurabilityInfoItemDtoViewModel item)
        {
            // 검침기 용도별 현황
            if (menu == MenuType.계량기종합정보)
            {
                // Only the 계량기종합정보 menu adds these columns; any other menu leaves the dictionary
                // unchanged.
                dic.Add("항목명", item.ItemName ?? "");
                // Count and one-decimal rate share one cell, e.g. count 350 and rate 12.34 give
                // "350전(12.3%)". Adding the char '%' to the formatted string appends it.
                dic.Add("총수량", $"{item.TotalCount}전({item.TotalRate.ToString("n1") + '%'})");
                // Same "count전(rate%)" layout for the remaining-durability figures.
                dic.Add("지정 잔여 내구연한 수량", $"{item.RemainingDurabilityCount}전({item.RemainingDurabilityRate.ToString("n1") + '%'})");
            }
        }

        /// <summary>
        ///     MenuType 에 따라 handling 되는게 다르기 때문에 처리
        /// </summary>
        public static void FixColumnAdd(MenuType menu, Dictionary<string, string> dic, HistoryByRmUnitMaintenanceDtoViewModel item)
        {
            // 수신기 유지보수 이력 리스트
            dic.Add("처리결과", item.TaskStatus.GetDisplayAttributeInfo() ?? "");
            // Receiver maintenance history has no menu check, so every call adds all seven
            // columns.
            dic.Add("요청타입", item.TaskType.GetDisplayAttributeInfo() ?? "");
            // Puts the name and the ID on two lines of one cell: name, newline, "(ID)". A null
            // ReqUserInfo still yields a line break followed by "()".
            dic.Add("요청자", item.ReqUserInfo?.UserName + "\n(" + item.ReqUserInfo?.UserID + ")");
            dic.Add("요청사유", item.ReqNote ?? "");
            // Uses the precomputed ApprovalDateDisplay text. The meter overload below formats
            // ApprovalDate instead.
            dic.Add("처리일시", item.ApprovalDateDisplay ?? "");
            // Approver cell uses the same two-line "name\n(ID)" layout as the requester.
            dic.Add("처리자", item.ApprovalUserInfo?.UserName + "\n(" + item.ApprovalUserInfo?.UserID + ")");
            dic.Add("처리내용", item.ApprovalNote ?? "");
        }

        /// <summary>
        ///     MenuType 에 따라 handling 되는게 다르기 때문에 처리
        /// </summary>
        public static void FixColumnAdd(MenuType menu, Dictionary<string, string> dic, HistoryByMeterUnitInstallMaintenanceDtoViewModel item)
        {
            // 계량기 유지보수 이력 리스트
            dic.Add("처리결과", item.TaskStatus.GetDisplayAttributeInfo() ?? "");
            // Same seven headers as the receiver history overload. The rows differ only in how the
            // processing time is rendered.
            dic.Add("요청타입", item.TaskType.GetDisplayAttributeInfo() ?? "");
            dic.Add("요청자", item.ReqUserInfo?.UserName + "\n(" + item.ReqUserInfo?.UserID + ")");
            dic.Add("요청사유", item.ReqNote ?? "");
            // ApprovalDate is interpolated with its default culture formatting, and a null value
            // leaves an empty cell.
            dic.Add("처리일시", $"{item.ApprovalDate}");
            dic.Add("처리자", item.ApprovalUserInfo?.UserName + "\n(" + item.ApprovalUserInfo?.UserID + ")");
            dic.Add("처리내용", item.ApprovalNote ?? "");
        }

        /// <summary>
        ///     MenuType 에 따라 handling 되는게 다르기 때문에 처리
        /// </summary>
        public static void FixColumnAdd(MenuType menu, Dictionary<string, string> dic, RemoteUnitChangeUploadInfoDtoViewModel item)
        {
            // 단말기 일괄변경 현황
            dic.Add("등록일시", $"{new DateTimeToStringConverter().Convert(item.SaveTime, null, DateTimeType.DATE_TIME_YMDHMS, null)}");
            // The registration time above comes from a new DateTimeToStringConverter. It passes
            // DATE_TIME_YMDHMS as the third argument and null for the second and fourth, and
            // interpolation turns a null result into an empty string.
            dic.Add("요청자 소속", item.SaveUserInfo?.Organization ?? "");
            dic.Add("요청자", item.SaveUserInfo?.UserName ?? "");
            // Step and status are enum values rendered through their display attribute text.
            dic.Add("요청단계", item.UploadStep.GetDisplayAttributeInfo() ?? "");
            // RowCount is interpolated without "n0", so no group separators appear.
            dic.Add("요청건수", $"{item.RowCount}");
            dic.Add("요청결과", item.UploadStatus.GetDisplayAttributeInfo() ?? "");
            dic.Add("업로드파일명", item.UploadFileName ?? "");
            dic.Add("비고", item.UploadMemo ?? "");
        }

        /// <summary>
        ///     MenuType 에 따라 handling 되는게 다르기 때문에 처리
        /// </summary>
        public static void FixColumnAdd(MenuType menu, Dictionary<string, string> dic, MeterUnitChangeUploadInfoDtoViewModel item)
        {
            // 계량기 일괄변경 현황
            dic.Add("등록일시", $"{new DateTimeToStringConverter().Convert(item.SaveTime, null, DateTimeType.DATE_TIME_YMDHMS, null)}");
            // Meter batch changes produce the same eight columns, in the same order, as the remote
            // unit batch overload.
            dic.Add("요청자 소속", item.SaveUserInfo?.Organization ?? "");
            dic.Add("요청자", item.SaveUserInfo?.UserName ?? "");
            dic.Add("요청단계", item.UploadStep.GetDisplayAttributeInfo() ?? "");
            dic.Add("요청건수", $"{item.RowCount}");
            dic.Add("요청결과", item.UploadStatus.GetDisplayAttributeInfo() ?? "");
            dic.Add("업로드파일명", item.UploadFileName ?? "");
            dic.Add("비고", item.UploadMemo ?? "");
        }

        /// <summary>
        ///     MenuType 에 따라 handling 되는게 다르기 때문에 처리
        /// </summary>
        public static void FixColumnAdd(MenuType menu, Dictionary<string, string> dic, ProjectWorkBoardItemDtoViewModel item)
        {
            // 프로젝트 설비 WorkBoard2 :  적정성검토(54)
            dic.Add("분류", item.WorkBoardItemType.GetDisplayAttributeInfo() ?? "");
            // Work board rows add their five columns for any menu. The timestamp uses the same
            // converter call as the batch-change overloads.
            dic.Add("등록일시", $"{new DateTimeToStringConverter().Convert(item.SaveTime, null, DateTimeType.DATE_TIME_YMDHMS, null)}");
            dic.Add("제목", item.Title ?? "");
            // The author cell reads "name(department)"; a null SaveUserInfo yields "()".
            dic.Add("작성자", item.SaveUserInfo?.UserName + "(" + item.SaveUserInfo?.Department + ")");
            // The attachment count carries the 건 suffix, e.g. 3 gives "3건".
            dic.Add("파일 첨부", $"{item.AttachedFileCount}건");
        }

        /// <summary>
        ///     MenuType 에 따라 handling 되는게 다르기 때문에 처리
        /// </summary>
        public static void FixColumnAdd(MenuType menu, Dictionary<string, string> dic, MeteringSnsNotificationHistoryInfoDtoViewModel item)
        {
            // SMS알림현황 > 등록현황(Sms88, Mms252)
            if (menu == MenuType.검침값SNS알림관리)
            {
                // The send period is formatted as date only (DATE_YMD), while the registration
                // time further down uses DATE_TIME_YMDHMS.
                dic.Add("전송시작일", $"{new DateTimeToStringConverter().Convert(item.SendStartDate, null, DateTimeType.DATE_YMD, null)}");
                dic.Add("전송종료일", $"{new DateTimeToStringConverter().Convert(item.SendEndDate, null, DateTimeType.DATE_YMD, null)}");
                // Numbers and addresses use ready-made display properties with empty fallbacks.
                dic.Add("고객번호", item.CustomerNumberDisplay ?? "");
                dic.Add("수용가번호", item.SuyonggaNumberDisplay ?? "");
                dic.Add("수용가명", item.SuyonggaName ?? "");
                dic.Add("주소(지번)", item.Address ?? "");
                dic.Add("주소(도로명)", item.AddressAlt ?? "");
                dic.Add("요청자", item.Sender ?? "");
                dic.Add("알림 수신번호", item.ReceiveTargetNumber ?? "");
                dic.Add("설정 시간", item.SendConfigTimeAsString ?? "");
                // Only a value of true produces 'O'. False, or null if the property is nullable,
                // produces 'X'.
                dic.Add("공휴일", $"{(item.IsHoliday == true ? 'O' : 'X')}");
                dic.Add("등록일시", $"{new DateTimeToStringConverter().Convert(item.RegisterDateTime, null, DateTimeType.DATE_TIME_YMDHMS, null)}");
                // The registrant cell reads "name(ID)" on a single line, unlike the two-line
                // requester cells in the maintenance history overloads.
                dic.Add("등록자", item.RegisterUser?.UserName + "(" + item.RegisterUser?.UserID + ")");
            }
            else if (menu == MenuType.AS접수현황SNS알림관리)
            {
                // This branch adds exactly the same columns as the 검침값SNS알림관리 branch, so any
                // column change has to be made in both. Any other menu adds nothing.
                dic.Add("전송시작일", $"{new DateTimeToStringConverter().Convert(item.SendStartDate, null, DateTimeType.DATE_YMD, null)}");
                dic.Add("전송종료일", $"{new DateTimeToStringConverter().Convert(item.SendEndDate, null, DateTimeType.DATE_YMD, null)}");
                dic.Add("고객번호", item.CustomerNumberDisplay ?? "");
                dic.Add("수용가번호", item.SuyonggaNumberDisplay ?? "");
                dic.Add("수용가명", item.SuyonggaName ?? "");
                dic.Add("주소(지번)", item.Address ?? "");
                dic.Add("주소(도로명)", item.AddressAlt ?? "");
                dic.Add("요청자", item.Sender ?? "");
                dic.Add("알림 수신번호", item.ReceiveTargetNumber ?? "");
                dic.Add("설정 시간", item.SendConfigTimeAsString ?? "");
                dic.Add("공휴일", $"{(item.IsHoliday == true ? 'O' : 'X')}");
                dic.Add("등록일시", $"{new DateTimeToStringConverter().Convert(item.RegisterDateTime, null, DateTimeType.DATE_TIME_YMDHMS, null)}");
                dic.Add("등록자", item.RegisterUser?.UserName + "(" + item.RegisterUser?.UserID + ")");
            }
        }

        /// <summary>
        ///     MenuType 에 따라 handling 되는게 다르기 때문에 처리
        /// </summary>
        public static void FixColumnAdd(MenuType menu, Dictionary<string, string> dic, AsRequestStatusSnsNotificationHistoryInfoDtoViewModel item)
        {
            // 단말기 점검요청 알림확인
            if (menu == MenuType.AS접수현황SNS알림관리)
            {
                // Notification settings rows are added only for the AS접수현황SNS알림관리 menu.
                dic.Add("장비타입", item.DeviceTypeDisplay ?? "");
                dic.Add("업체", item.CompanyNameDisplay ?? "");
                // Uses the list display of receiver numbers, not the single ReceiveTargetNumber
                // used by the metering overloads.
                dic.Add("알림 수신번호", item.ReceiveTargetNumberListDisplay ?? "");
                dic.Add("설정 시간", item.SendConfigTimeAsString ?? "");
                // Same 'O'/'X' rule as the other holiday columns.
                dic.Add("공휴일", $"{(item.IsHoliday == true ? 'O' : 'X')}");
                dic.Add("설정일시", $"{new DateTimeToStringConverter().Convert(item.RegisterDateTime, null, DateTimeType.DATE_TIME_YMDHMS, null)}");
                dic.Add("설정자", item.RegisterUser?.UserName + "(" + item.RegisterUser?.UserID + ")");
            }
        }

        /// <summary>
        ///     MenuType 에 따라 handling 되는게 다르기 때문에 처리
        /// </summary>
        public static void FixColumnAdd(MenuType menu, Dictionary<string, string> dic, MeteringSnsNotificationInfoDtoViewModel item)
        {
            // SMS알림내역 > 보낸내역(Sms89)
            if (menu == MenuType.검침값SNS알림관리_전송이력)
            {
                // The column labelled as a start date is filled from SendDateTime and includes the
                // time down to seconds.
                dic.Add("전송시작일", $"{new DateTimeToStringConverter().Convert(item.SendDateTime, null, DateTimeType.DATE_TIME_YMDHMS, null)}");
                dic.Add("관리번호", item.SuyonggaNumberDisplay ?? "");
                dic.Add("수용가명", item.SuyonggaName ?? "");
                dic.Add("주소(지번)", item.Address ?? "");
                dic.Add("주소(도로명)", item.AddressAlt ?? "");
                dic.Add("알림 수신번호", item.ReceiveTargetNumber ?? "");
                // MeterManInfo is dereferenced without a null check, so this row requires it to be
                // set; otherwise a NullReferenceException is thrown.
                dic.Add("검침원", item.MeterManInfo.MeterManName ?? "");
                dic.Add("전송결과", item.SendResult.GetDisplayAttributeInfo() ?? "");
                // Value, the "m³" unit, a line break, then the reading time in parentheses, e.g.
                // 123.4 with display text D gives "123.4m³", newline, "(D)".
                dic.Add("검침값(검침일시)", $"{item.MeteringValue}{"m³"}\n({item.MeteringDateTimeDisplayName})");
                // Trim removes leading and trailing whitespace from the message; a null Message
                // leaves an empty cell.
                dic.Add("전송메시지", item.Message?.Trim() ?? "");
                dic.Add("전송결과메시지", item.MessageBySendResultDisplay ?? "");
            }
        }

        /// <summary>
        ///     MenuType 에 따라 handling 되는게 다르기 때문에 처리
        /// </summary>
        public static void FixColumnAdd(MenuType menu, Dictionary<string, string> dic, AsRequestStatusSnsNotificationInfoDtoViewModel item)
        {
            // 단말기 점검요청 알림확인
            if (menu == MenuType.AS접수현황SNS알림관리_전송이력)
            {
                // Send history rows are added only for the AS접수현황SNS알림관리_전송이력 menu; the timestamp
                // includes seconds.
                dic.Add("전송시작일", $"{new DateTimeToStringConverter().Convert(item.SendDateTime, null, DateTimeType.DATE_TIME_YMDHMS, null)}");
                dic.Add("장비타입", item.DeviceTypeDisplay ?? "");
                dic.Add("업체", item.CompanyNameDisplay ?? "");
                dic.Add("알림 수신번호", item.ReceiveTargetNumberDisplay ?? "");
                // The send result uses its display attribute text, matching the metering send
                // history.
                dic.Add("전송결과", item.SendResult.GetDisplayAttributeInfo() ?? "");
                dic.Add("전송메시지", item.Message?.Trim() ?? "");
                dic.Add("전송결과메시지", item.MessageBySendResultDisplay ?? "");
            }
        }

        /// <summary>
        ///     MenuType 에 따라 handling 되는게 다르기 때문에 처리
        /// </summary>
        public static void FixColumnAdd(MenuType menu, Dictionary<string, string> dic, LinkedAnalysisRevenueWaterRateDtoViewModel item)
        {
            // 연계(수도요금) 상수도 블록 연계 집계 현황
            if (menu == MenuType.유수율연계분석)
            {
                // Block summary rows for the 유수율연계분석 menu. Nullable numbers are formatted through
                // ?. inside an interpolation, so a missing value gives an empty cell.
                dic.Add("블록명", item.BlockName ?? "");
                dic.Add("기준일", item.DisplayPeriod ?? "");
                dic.Add("적산유량", $"{item.FlowMeterValue?.ToString("n0")}" ?? "");
                dic.Add("공급량", $"{item.FlowUsagedValue?.ToString("n0")}" ?? "");
                // Non-nullable counts are formatted with "n0" directly, e.g. 4500 gives "4,500".
                dic.Add("전체수전수", item.AllSuyonggaCount.ToString("n0") ?? "");
                dic.Add("원격수전수", item.SuyonggaCount.ToString("n0") ?? "");
                dic.Add("원격성공수전수", item.RemoteSuccessCount.ToString("n0") ?? "");
                dic.Add("사용량합", $"{item.SuyonggaUsagedValue?.ToString("n0")}" ?? "");
                // One decimal place plus a percent sign, e.g. 95.67 gives "95.7%". A null
                // UsagedPer leaves just "%".
                dic.Add("사용률", $"{item.UsagedPer?.ToString("n1")}" + "%");
            }
        }

        /// <summary>
        ///     MenuType 에 따라 handling 되는게 다르기 때문에 처리
        /// </summary>
        public static void FixColumnAdd(MenuType menu, Dictionary<string, string> dic, LinkedAnalysisRevenueWaterRateDetailDtoViewModel item)
        {
            // 연계(수도요금) 상수도 블록 연계 집계 현황
            if (menu == MenuType.유수율연계분석)
            {
                // Detail rows replace the block name and period columns with one date column. The
                // numeric columns after it match the summary overload.
                dic.Add("기준일시", item.DisplayDate ?? "");
                dic.Add("적산유량", $"{item.FlowMeterValue?.ToString("n0")}" ?? "");
                dic.Add("공급량", $"{item.FlowUsagedValue?.ToString("n0")}" ?? "");
                dic.Add("전체수전수", item.AllSuyonggaCount.ToString("n0") ?? "");
                dic.Add("원격수전수", item.SuyonggaCount.ToString("n0") ?? "");
                dic.Add("원격성공수전수", item.RemoteSuccessCount.ToString("n0") ?? "");
                dic.Add("사용량합", $"{item.SuyonggaUsagedValue?.ToString("n0")}" ?? "");
                // Same one-decimal percentage rule as the summary overload, including the lone "%"
                // when the value is null.
                dic.Add("사용률", $"{item.UsagedPer?.ToString("n1")}" + "%");
            }
        }

        /// <summary>
        ///     MenuType 에 따라 handling 되는게 다르기 때문에 처리
        /// </summary>
        public static void FixColumnAdd(MenuType menu, Dictionary<string, string> dic, SuyonggaLinkDtoViewModel item)
        {
            // Both consumer-link menus share the same columns.
            if (menu == MenuType.계량기수용가연결관리_수용가연결 || menu == MenuType.계량기수용가연결관리_수용가연결이력)
            {
                // LinkType.ToString() gives the enum member name. A null HisSuyonggaLink stores a
                // null value, which Dictionary allows.
                dic.Add("상태", item.HisSuyonggaLink?.LinkType.ToString());
                // A missing link record shows "-----" instead of a time.
                dic.Add("연결일시", item.HisSuyonggaLink?.SaveTime.ToString("yyyy-MM-dd HH:mm:ss") ?? "-----");
                // The user ID is stored as is and can be null.
                dic.Add("연결 등록자", item.HisSuyonggaLink?.SaveUserInfo?.UserID);
                // Only released links get the two release columns, so a released row has six keys
                // and any other row has four.
                if (item.HisSuyonggaLink?.LinkType == LinkType.해제)
                {
                    // The release time uses ModifyTime, formatted like the link time, with the
                    // same "-----" fallback.
                    dic.Add("해제일시", item.HisSuyonggaLink?.ModifyTime.ToString("yyyy-MM-dd HH:mm:ss") ?? "-----");
                    dic.Add("해제 등록자", item.HisSuyonggaLink?.ModifyUserInfo?.UserID);
                }

                // The note is added after the optional release columns, so it comes last in both
                // row shapes.
                dic.Add("비고", item.HisSuyonggaLink?.LinkNote);
            }
        }

        /// <summary>
        ///     MenuType 에 따라 handling 되는게 다르기 때문에 처리
        /// </summary>
        public static void FixColumnAdd(MenuType menu, Dictionary<string, string> dic, HistoryBySuyonggaLinkDtoViewModel item)
        {
            if (menu == MenuType.계량기수용가연결관리_수용가연결 || menu == MenuType.계량기수용가연결관리_수용가연결이력)
            {
                // History rows show the raw enum name and the base time with seconds; a null
                // LinkNote is stored as null.
                dic.Add("상태", item.LinkType.ToString());
                // BaseDt is formatted without a null check, so this call needs BaseDt to be set.
                dic.Add("기준일시", item.BaseDt.ToString("yyyy-MM-dd HH:mm:ss"));
                dic.Add("비고", item.LinkNote);
            }
        }

        /// <summary>
        ///     MenuType 에 따라 handling 되는게 다르기 때문에 처리
        /// </summary>
        public static void FixColumnAdd(MenuType menu, Dictionary<string, string> dic, ManualMeterExcelUploadHistoryDtoViewModel item)
        {
            // Manual-meter upload history is added only for the 수기검침_업로드_검증 menu.
            if (menu == MenuType.수기검침_업로드_검증)
            {
                // The "?." on item makes a null item store null values rather than throw. This
                // timestamp stops at minutes.
                dic.Add("등록일시", item?.SaveTime.ToString("yyyy-MM-dd HH:mm"));
                dic.Add("등록자" , item?.SaveUserID);
                dic.Add("업로드단계", item?.UploadStep.GetDisplayAttributeInfo());
                // The counts are interpolated, so a null item gives empty strings instead of
                // nulls.
                dic.Add("요청건수", $"{item?.TotalRowCount}");
                dic.Add("성공건수", $"{item?.UploadSuccessCount}");
                dic.Add("불가건수", $"{item?.UploadFailCount}");
                dic.Add("이미지 성공 건수", $"{item?.SuccessImgCount}");
                dic.Add("이미지 불가 건수", $"{item?.ImageExcludeCount}");
                // Only the file name gets an explicit empty-string fallback.
                dic.Add("업로드 파일명", item?.UploadFileName ?? "");
            }
        }

        /// <summary>
        ///     MenuType 에 따라 handling 되는게 다르기 때문에 처리
        /// </summary>
        public static void FixColumnAdd(MenuType menu, Dictionary<string, string> dic, TaxMonthUsageHistoryByVelsanixDtoViewModel item, DateTime? dt = null)
        {
            // Monthly billing rows are added only for the 월과금_정례일_지침출력 menu.
            if (menu == MenuType.월과금_정례일_지침출력)
            {
                // Every value passes through "item?.", so a null item stores null in each column.
                dic.Add("수용가번호", item?.DisplaySuyNo);
                dic.Add("수용가명", item?.SuyName);
                dic.Add("주소", item?.SuyAddr);
                dic.Add("검침일", item?.GumchimIl);
                // Meter value and usage use default ToString, with no "n0" grouping.
                dic.Add("검침값", item?.MeterValue.ToString());
                dic.Add("사용량", item?.UsedValue.ToString());
                // Status and reading kind are raw enum names, not display attribute text.
                dic.Add("요금정보 상태", item?.TaxStatus.ToString());
                dic.Add("검침종류", item?.GumchimKind.ToString());
                dic.Add("요금정보 메모", item?.TaxDataApplyNote);
            }
        }
    }
}
