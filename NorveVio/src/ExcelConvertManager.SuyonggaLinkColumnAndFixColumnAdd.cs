/*
 * Turns one row of screen data into a dictionary that maps a column header to cell text for an
 * Excel export. CheckColumnByDic builds a new one-entry dictionary for a single DataColumnType,
 * reading from either the temporary or the real customer info of a link item. The FixColumnAdd
 * overloads are picked by the item's type. Each fills a dictionary passed in by the caller with a
 * fixed set of headers chosen by MenuType, and adds nothing when the menu matches none of its
 * branches. The methods keep no state of their own, and because they add entries with
 * Dictionary.Add, a header already present in the passed dictionary makes the call throw
 * ArgumentException.
 */
using LanvoRix;
using FensaTia;
using PellaRen;
using Google.Protobuf.WellKnownTypes;
using System.Text.RegularExpressions;

namespace NorveVio;

/// <summary>
/// 엑셀 변환 및 컬럼 매핑을 담당하는 유틸리티 클래스
/// </summary>
public static partial class ExcelConvertManager {
    /// <summary>
    /// 데이터 컬럼 타입에 따른 엑셀 컬럼 매핑
    /// </summary>
    /// <param name="column">데이터 컬럼 타입</param>
    /// <param name="item">수용가 정보</param>
    /// <param name="menu">메뉴 타입 (선택사항)</param>
    /// <returns>컬럼명과 값의 딕셔너리</returns>
    public static Dictionary<string, string> CheckColumnByDic(DataColumnType column, SuyonggaLinkDtoViewModel item, MenuType? menu = null) {
        // Each branch below adds exactly one entry, so the returned dictionary always holds one
        // key. For listed columns the key is the enum's DisplayAttribute name, and the value may
        // be null when any link in the null-conditional chain is missing.
        var dic = new Dictionary<string, string>();

        // Only the three 임시_ columns read TempSuyonggaTotalInfo; every other mapped column reads
        // RealSuyonggaTotalInfo, so the same number can be exported from either source.
        if (column == DataColumnType.임시_고객번호) {
            dic.Add(column.GetDisplayAttributeInfo(DisplayAttrType.NAME), item.TempSuyonggaTotalInfo?.SuyonggaInfo?.CustomerNumber);
        }
        else if (column == DataColumnType.고객번호) {
            dic.Add(column.GetDisplayAttributeInfo(DisplayAttrType.NAME), item.RealSuyonggaTotalInfo?.SuyonggaInfo?.CustomerNumber);
        }

        else if (column == DataColumnType.임시_수용가번호) {
            dic.Add(column.GetDisplayAttributeInfo(DisplayAttrType.NAME), item.TempSuyonggaTotalInfo?.SuyonggaInfo?.SuyonggaNumber);
        }
        else if (column == DataColumnType.수용가번호) {
            dic.Add(column.GetDisplayAttributeInfo(DisplayAttrType.NAME), item.RealSuyonggaTotalInfo?.SuyonggaInfo?.SuyonggaNumber);
        }
        else if (column == DataColumnType.임시_관리번호) {
            // The 관리번호 columns read SuyonggaNumber, the same field as the matching 수용가번호 columns,
            // so both headers get identical values.
            dic.Add(column.GetDisplayAttributeInfo(DisplayAttrType.NAME), item.TempSuyonggaTotalInfo?.SuyonggaInfo?.SuyonggaNumber);
        }
        else if (column == DataColumnType.관리번호) {
            dic.Add(column.GetDisplayAttributeInfo(DisplayAttrType.NAME), item.RealSuyonggaTotalInfo?.SuyonggaInfo?.SuyonggaNumber);
        }
        else if (column == DataColumnType.수용가명) {
            dic.Add(column.GetDisplayAttributeInfo(DisplayAttrType.NAME), item.RealSuyonggaTotalInfo?.SuyonggaInfo?.SuyName);
        }
        else if (column == DataColumnType.주소_지번) {
            // 지번 takes SuyAddr2 while 도로명 takes SuyAddr1; keep this pairing if the address fields
            // are touched.
            dic.Add(column.GetDisplayAttributeInfo(DisplayAttrType.NAME), item.RealSuyonggaTotalInfo?.SuyonggaInfo?.SuyAddr2);
        }
        else if (column == DataColumnType.주소_도로명) {
            dic.Add(column.GetDisplayAttributeInfo(DisplayAttrType.NAME), item.RealSuyonggaTotalInfo?.SuyonggaInfo?.SuyAddr1);
        }
        else if (column == DataColumnType.계량기번호) {
            dic.Add(column.GetDisplayAttributeInfo(DisplayAttrType.NAME), item.RealSuyonggaTotalInfo?.MeterUnitInfo?.MeterSerialNumber);
        }
        else if (column == DataColumnType.고유번호) {
            dic.Add(column.GetDisplayAttributeInfo(DisplayAttrType.NAME), item.RealSuyonggaTotalInfo.MeterUnitInfo.MeterSerialNumber);
        }
        else if (column == DataColumnType.형식) {
            // 형식 and 종류 both export MeterType, and the next pair, 계량기구분 and 계량기타입, both export
            // MeterKind.
            dic.Add(column.GetDisplayAttributeInfo(DisplayAttrType.NAME), item.RealSuyonggaTotalInfo?.MeterUnitInfo?.MeterType);
        }
        else if (column == DataColumnType.종류) {
            dic.Add(column.GetDisplayAttributeInfo(DisplayAttrType.NAME), item.RealSuyonggaTotalInfo?.MeterUnitInfo?.MeterType);
        }
        else if (column == DataColumnType.계량기구분) {
            dic.Add(column.GetDisplayAttributeInfo(DisplayAttrType.NAME), item.RealSuyonggaTotalInfo?.MeterUnitInfo?.MeterKind);
        }
        else if (column == DataColumnType.계량기타입) {
            dic.Add(column.GetDisplayAttributeInfo(DisplayAttrType.NAME), item.RealSuyonggaTotalInfo?.MeterUnitInfo?.MeterKind);
        }
        else if (column == DataColumnType.구경) {
            // The unit suffix is always appended: a Caliber of 15 becomes "15mm", and a missing
            // meter unit or caliber yields just "mm" instead of null.
            dic.Add(column.GetDisplayAttributeInfo(DisplayAttrType.NAME), $"{item.RealSuyonggaTotalInfo?.MeterUnitInfo?.Caliber}mm");
        }
        else if (column == DataColumnType.업종) {
            dic.Add(column.GetDisplayAttributeInfo(DisplayAttrType.NAME), item.RealSuyonggaTotalInfo?.MeterUnitInfo?.BusinessSectorCode);
        }
        else if (column == DataColumnType.제조사) {
            // 제조사 and 제작회사 both show the meter model name, not a company field.
            dic.Add(column.GetDisplayAttributeInfo(DisplayAttrType.NAME), item.RealSuyonggaTotalInfo?.MeterModelInfo?.ModelName);
        }
        else if (column == DataColumnType.제작회사) {
            dic.Add(column.GetDisplayAttributeInfo(DisplayAttrType.NAME), item.RealSuyonggaTotalInfo?.MeterModelInfo?.ModelName);
        }
        else if (column == DataColumnType.계량기업체_AS) {
            dic.Add(column.GetDisplayAttributeInfo(DisplayAttrType.NAME), item.RealSuyonggaTotalInfo?.MeterUnitAsCompanyInfo?.CompanyName);
        }
        else {
            // Unmapped columns use the enum member name from ToString as the key, not its display
            // name, with "-----" as a placeholder value.
            dic.Add(column.ToString(), "-----");
        }


        return dic;
    }
    /// <summary>
    /// PUA(Private Use Area) 문자 제거
    /// </summary>
    /// <param name="input">입력 문자열</param>
    /// <returns>PUA 문자가 제거된 문자열</returns>
    private static string RemovePUA(string input) {
        // Empty input returns string.Empty before the regex runs.
        if (input.IsNullOrEmpty()) return string.Empty;
        return Regex.Replace(input, @"[\uE000-\uF8FF]", "");
    }


    /// <summary>
    /// 관리 이력 컬럼 추가 처리
    /// </summary>
    /// <param name="menu">메뉴 타입</param>
    /// <param name="dic">대상 딕셔너리</param>
    /// <param name="item">관리 이력 데이터</param>
    public static void FixColumnAdd(MenuType menu, Dictionary<string, string> dic, HistoryBySuyonggaMaintenanceDtoViewModel item) {
        // Both management-history menus add the same four headers. The timestamp is month-day
        // hour:minute with no year, and the type and result columns show enum display names.
        if (menu == MenuType.수용가별종합정보_수용가정보) {
            dic.Add("등록일시", item.BaseDateTime.ToString("MM-dd HH:mm"));
            dic.Add("구분", item.MngType.GetDisplayAttributeInfo(DisplayAttrType.NAME));
            dic.Add("내용", item.MngReason);
            dic.Add("작업 결과", item.MngRst.GetDisplayAttributeInfo(DisplayAttrType.NAME));
        }

        else if (menu == MenuType.수용가별종합정보_단말기정보) {
            dic.Add("등록일시", item.BaseDateTime.ToString("MM-dd HH:mm"));
            dic.Add("구분", item.MngType.GetDisplayAttributeInfo(DisplayAttrType.NAME));
            dic.Add("내용", item.MngReason);
            dic.Add("작업 결과", item.MngRst.GetDisplayAttributeInfo(DisplayAttrType.NAME));
        }
    }

    /// <summary>
    /// 검침결과 컬럼 추가 처리
    /// </summary>
    /// <param name="menu">메뉴 타입</param>
    /// <param name="dic">대상 딕셔너리</param>
    /// <param name="item">검침결과 데이터</param>
    public static void FixColumnAdd(MenuType menu, Dictionary<string, string> dic, MeteringResultItemDtoViewModel item) {
        // The daily and hourly history branches differ only in the timestamp format and the usage
        // unit in its header. Nullable values give a null cell when absent, and N3 gives three
        // decimals with group separators, e.g. 1234.5 becomes "1,234.500" in a culture that uses
        // commas.
        if (menu == MenuType.수용가별종합정보_검침이력_일) {
            dic.Add("일시", item.MeteringDateTime?.ToString("yyyy-MM-dd"));       // 일시
            dic.Add("검침값(m³)", item.MeteringValue?.ToString("N3"));                    // 검침값(m³)
            dic.Add("사용량(일,m³/d)", item.MeteringUsage?.ToString("N3"));               // 사용량(m³/d)
            // The header text includes this item's PatternValidRange, e.g. 20 gives
            // "패턴(유효범위:20%)", so items with different ranges produce different keys.
            dic.Add($"패턴(유효범위:{item.PatternValidRange}%)", item.MeteringPattern?.ToString("n3"));

            dic.Add("기기상태 경보", item.DeviceAlarmListString);
            dic.Add("사용량/지침 이상", item.AbnormalUsageListString);
            dic.Add("통신현황 알람", item.CommStatusListString);

            dic.Add("관리이력", item.ManagementHistoryType?.GetDisplayAttributeInfo(DisplayAttrType.NAME));
        }
        else if (menu == MenuType.수용가별종합정보_검침이력_시) {
            dic.Add("일시", item.MeteringDateTime?.ToString("yyyy-MM-dd HH:mm"));       // 일시
            dic.Add("검침값(m³)", item.MeteringValue?.ToString("N3"));                    // 검침값(m³)
            dic.Add("사용량(일,m³/h)", item.MeteringUsage?.ToString("N3"));               // 사용량(m³/h)
            dic.Add($"패턴(유효범위:{item.PatternValidRange}%)", item.MeteringPattern?.ToString("n3"));

            dic.Add("기기상태 경보", item.DeviceAlarmListString);
            dic.Add("사용량/지침 이상", item.AbnormalUsageListString);
            dic.Add("통신현황 알람", item.CommStatusListString);

            dic.Add("관리이력", item.ManagementHistoryType?.GetDisplayAttributeInfo(DisplayAttrType.NAME));
        }
        else if (menu == MenuType.수기검침내역관리) {
            // Manual-metering rows format dates through DateTimeToStringConverter, with
            // DateTimeType choosing the pattern. 고지년월 and 검침일시 both come from MeteringDateTime, at
            // year-month and full date-time precision.
            dic.Add("고지년월", $"{new DateTimeToStringConverter().Convert(item.MeteringDateTime, null, DateTimeType.DATE_YM, null)}");
            dic.Add("검침일시", $"{new DateTimeToStringConverter().Convert(item.MeteringDateTime, null, DateTimeType.DATE_TIME_YMDHMS, null)}");
            dic.Add("등록일시", $"{new DateTimeToStringConverter().Convert(item.RegisterDateTime, null, DateTimeType.DATE_TIME_YMDHMS, null)}");
            dic.Add("등록타입", item.RegisterType.GetDisplayAttributeInfo(DisplayAttrType.NAME));
            // Missing code, meter reader or reason fall back to an empty cell rather than null.
            dic.Add("검침코드", $"{item.GumchimCodeInfo?.MstDisplayName ?? ""}");
            dic.Add("당월지침값", $"{item.MeteringValue}");
            dic.Add("당월사용량", $"{item.MeteringUsage}");
            dic.Add("검침원", $"{item.MeterManInfo?.MeterManName ?? ""}");
            dic.Add("수기검침사유", $"{item.ReasonOfManualMetering ?? ""}");
        }
    }

    /// <summary>
    /// 프로젝트 진행 상태 상세 정보 컬럼 추가 처리
    /// </summary>
    /// <param name="menu">메뉴 타입</param>
    /// <param name="dic">대상 딕셔너리</param>
    /// <param name="item">프로젝트 진행 상태 상세 정보</param>
    public static void FixColumnAdd(MenuType menu, Dictionary<string, string> dic, ProjectProgressStatusDetailInfo item) {
        // Counts use N0 grouping and percentages are rounded to whole numbers; TargetSuyCnt 1200
        // with TargetSuyPer 45.6 gives "1,200전 ( 46 %)".
        if (menu == MenuType.사업추진종합정보) {
            dic.Add("항목명", item.ItemName);
            dic.Add("총수전수", $"{item.TotalSuyCnt:N0}");
            dic.Add("사업비대상", $"{item.NoneTargetSuyCnt:N0}전 ( {item.NoneTargetSuyPer:n0} %)");
            dic.Add("사업대상", $"{item.TargetSuyCnt:N0}전 ( {item.TargetSuyPer:n0} %)");
            dic.Add("운영대상", $"{item.InstalledSuyCnt:N0}전 ( {item.InstalledSuyPer:n0} %)");
        }
        else if (menu == MenuType.설치현황종합정보) {
            dic.Add("항목명", item.ItemName);
            // Header keys embed a newline between the group label (전체, 사업대상, 사업비대상) and the column
            // label, so several keys share the same second line but stay distinct.
            dic.Add("전체\n총수전수", $"{item.TotalSuyCnt:N0}");
            dic.Add("전체\n스마트 수전", $"{item.TotalSmartSuyCnt:N0}");
            dic.Add("전체\n스마트외 수전", $"{item.TotalNonSmartSuyCnt:N0}");
            dic.Add("사업대상\n수전수", $"{item.TargetSuyCnt:N0}");
            // Combines two counts into one cell: 300 operating with 40 video gives "300(40)".
            dic.Add("사업대상\n운영수전(영상)", $"{item.OperatingSuyCnt:N0}({item.OperatingVideoSuyCnt:N0})");
            dic.Add("사업대상\n설치가능 수전", $"{item.InstallableSuyCnt:N0}");
            dic.Add("사업비대상\n수전수", $"{item.NoneTargetSuyCnt:N0}");
            dic.Add("사업비대상\n스마트 수전", $"{item.NoneTargetSmartSuyCnt:N0}");
            dic.Add("사업비대상\n스마트외 수전", $"{item.NoneTargetNonSmartSuyCnt:N0}");
            // BuildRate is shown with one decimal place.
            dic.Add("구축율", $"{item.BuildRate:N1}");
        }
    }

    /// <summary>
    /// 통신 현황 기간별 데이터 컬럼 추가 처리
    /// </summary>
    /// <param name="menu">메뉴 타입</param>
    /// <param name="daytype">날짜 타입</param>
    /// <param name="dic">대상 딕셔너리</param>
    /// <param name="item">통신 현황 행 데이터</param>
    /// <param name="sheettype">시트 타입</param>
    public static void FixColumnAdd(MenuType menu, TrendType daytype, Dictionary<string, string> dic, CommunicationStatusPeriodRowData item, string sheettype) {
        // Communication-type sheets start with a 항목 label, then add one column per period from
        // CommunicationHistoryTotalDtoVM, with the key built from daytype.
        if (menu == MenuType.통신현황기간별분석_통신타입별) {
            dic.Add("항목", item.IspCommType.GetDisplayAttributeInfo(DisplayAttrType.NAME));

            // 기간별 데이터 처리
            foreach (var subitem in item.CommunicationHistoryTotalDtoVM) {
                var keyname = string.Empty;

                // Daily keys are "MM/dd". Weekly keys are "yyyy-MM" plus the GetWeekdayOccurrence
                // result counted from Sunday and "주". Monthly keys are "yyyy-MM월". Any other
                // TrendType leaves the key empty.
                if (daytype == TrendType.일별) {
                    keyname = subitem.BaseDateTime.ToString("MM/dd") ?? "";
                }
                else if (daytype == TrendType.주별) {
                    var occurrence = UtilExtensions.GetWeekdayOccurrence(subitem.BaseDateTime, DayOfWeek.Sunday);
                    keyname = $"{subitem.BaseDateTime.ToString("yyyy-MM")} {occurrence}{"주"}";
                }
                else if (daytype == TrendType.월별) {
                    keyname = subitem.BaseDateTime.ToString("yyyy-MM") + "월" ?? "";
                }

                // Only the first subitem for a given key is written; under 월별 two subitems in the
                // same month both map to one key, and the later one is skipped instead of
                // throwing.
                if (!dic.Keys.Contains(keyname)) {
                    // sheettype picks which metric fills the cell: rates use one decimal (n1) and
                    // the operating count uses none (n0). An unmatched sheettype adds no period
                    // column at all.
                    if (sheettype == "수신율") {
                        dic.Add(keyname, subitem.ReceiveSuccessRate.ToString("n1") ?? "");
                    }
                    if (sheettype == "검침율") {
                        dic.Add(keyname, subitem.GumchimSuccessRate.ToString("n1") ?? "");
                    }
                    if (sheettype == "통신율") {
                        dic.Add(keyname, subitem.CommunicationSuccessRate.ToString("n1") ?? "");
                    }
                    if (sheettype == "운영수량") {
                        dic.Add(keyname, subitem.TotalOperatingCount.ToString("n0") ?? "");
                    }
                }
            }
        }
        else if (menu == MenuType.통신현황기간별분석_단말기업체제조사별) {
            // 헤더 정보
            dic.Add("업체명", item.CompanyNm);
            // The manufacturer sheets add the company name before the communication type, so their
            // rows have one more leading column than the communication-type sheets.
            dic.Add("통신타입", item.IspCommType.GetDisplayAttributeInfo(DisplayAttrType.NAME));

            // 기간별 데이터 처리
            foreach (var subitem in item.CommunicationHistoryTotalDtoVM) {
                var keyname = string.Empty;

                if (daytype == TrendType.일별) {
                    keyname = subitem.BaseDateTime.ToString("MM/dd") ?? "";
                }
                else if (daytype == TrendType.주별) {
                    var occurrence = UtilExtensions.GetWeekdayOccurrence(subitem.BaseDateTime, DayOfWeek.Sunday);
                    keyname = $"{subitem.BaseDateTime.ToString("yyyy-MM")} {occurrence}{"주"}";
                }
                else if (daytype == TrendType.월별) {
                    keyname = subitem.BaseDateTime.ToString("yyyy-MM") + "월" ?? "";
                }

                // Repeated period keys are skipped here as well, keeping the first value.
                if (!dic.Keys.Contains(keyname)) {
                    if (sheettype == "수신율") {
                        dic.Add(keyname, subitem.ReceiveSuccessRate.ToString("n1") ?? "");
                    }
                    if (sheettype == "검침율") {
                        dic.Add(keyname, subitem.GumchimSuccessRate.ToString("n1") ?? "");
                    }
                    if (sheettype == "통신율") {
                        dic.Add(keyname, subitem.CommunicationSuccessRate.ToString("n1") ?? "");
                    }
                    if (sheettype == "운영수량") {
                        dic.Add(keyname, subitem.TotalOperatingCount.ToString("n0") ?? "");
                    }
                }
            }
        }
    }

    /// <summary>
    /// 파싱 항목 컬럼 추가 처리
    /// </summary>
    /// <param name="menu">메뉴 타입</param>
    /// <param name="dic">대상 딕셔너리</param>
    /// <param name="item">파싱 항목</param>
    public static void FixColumnAdd(MenuType menu, Dictionary<string, string> dic, ParseItem item) {
        if (menu == MenuType.통신시험) {
            // Communication-test rows copy the parsed item's four text fields unchanged, nulls
            // included.
            dic.Add("항목명", item.ItemName);
            dic.Add("분석정보", item.ItemValue);
            dic.Add("수신데이터", item.ItemRaw);
            dic.Add("비고", item.ItemEtc);
        }
    }

    /// <summary>
    /// 통신비용 정보 컬럼 추가 처리
    /// </summary>
    /// <param name="menu">메뉴 타입</param>
    /// <param name="dic">대상 딕셔너리</param>
    /// <param name="item">통신비용 정보</param>
    public static void FixColumnAdd(MenuType menu, Dictionary<string, string> dic, CommChargeInfoDtoViewModel item) {
        if (menu == MenuType.통신비단가관리) {
            dic.Add("단가품목명", item.ContractName);
            dic.Add("통신타입", item.IspCommType.GetDisplayAttributeInfo(DisplayAttrType.NAME));
            // Charge and unit count are whole numbers with group separators, e.g. 12000 becomes
            // "12,000".
            dic.Add("통신단가(원)", item.CommCharge.ToString("n0") ?? "");
            dic.Add("원격단말기 수량(ea)", item.RemoteUnitCount.ToString("n0") ?? "");
            dic.Add("통신사 담당자", item.ManagerInfo?.Name);
            dic.Add("출처", item.Source);
            dic.Add("등록일시", $"{item.SaveTime.ToString("yyyy-MM-dd HH:mm:ss")}");
            // 등록자 is the name followed by the ID in parentheses; without user info it is just
            // "(ID)".
            dic.Add("등록자", $"{item.SaveUserInfo?.UserName}" + "(" + $"{item.SaveUserID}" + ")");
        }
    }

    /// <summary>
    /// 이상사용 기준 항목(예외) 컬럼 추가 처리
    /// </summary>
    /// <param name="menu">메뉴 타입</param>
    /// <param name="dic">대상 딕셔너리</param>
    /// <param name="item">이상사용 기준 예외 항목</param>
    public static void FixColumnAdd(MenuType menu, Dictionary<string, string> dic, AbnormalUsageCriteriaItemExceptDtoViewModel item) {
        if (menu == MenuType.이상사용량감지예외관리) {
            dic.Add("구분", item.SettingType.GetDisplayAttributeInfo(DisplayAttrType.NAME) ?? "");
            dic.Add("등록일시", $"{item.SaveTime:yyyy-MM-dd HH:mm}" ?? "");
            // 등록자 joins organization, name and rank with slashes; a missing SaveUserInfo leaves
            // only "//".
            dic.Add("등록자", $"{item.SaveUserInfo?.Organization}/{item.SaveUserInfo?.UserName}/{item.SaveUserInfo?.UserRank}");
            dic.Add("예외대상", item.ExceptTargetInfo ?? "");
            dic.Add("예외사유", item.Reason ?? "");
        }
    }

    /// <summary>
    /// 계량기 단위별 사업 정보 컬럼 추가 처리
    /// </summary>
    /// <param name="menu">메뉴 타입</param>
    /// <param name="dic">대상 딕셔너리</param>
    /// <param name="item">계량기 단위별 사업 정보</param>
    public static void FixColumnAdd(MenuType menu, Dictionary<string, string> dic, ProjectInfoByMeterUnitDtoViewModel item) {
        if (menu == MenuType.계량기종합정보) {
            // Every member read goes through item?, so a null item gives null or suffix-only cells
            // in this branch, except the ProjectManagerInfo members, which are read without a null
            // check.
            dic.Add("사업명", item?.ProjectName);
            dic.Add("진행현황", item?.ProgressStatus.GetDisplayAttributeInfo(DisplayAttrType.NAME));
            dic.Add("계약일", item?.ContractDate.ToString("yyyy-MM-dd"));
            // A project marked 완료 shows its actual CompleteDate under 준공예정일; any other status
            // shows CompleteDueDate.
            dic.Add("준공예정일", item?.ProgressStatus == ProgressStatus.완료 ? item?.CompleteDate.ToString("yyyy-MM-dd")
                                                                                   : item?.CompleteDueDate.ToString("yyyy-MM-dd"));
            // Only the first budget item's cost is shown, followed by 백만; with no budget items the
            // cell is just "백만".
            dic.Add("사업비", $"{item?.BudgetItems.FirstOrDefault()?.BudgetCost}백만");
            dic.Add("계약수량", $"{item?.ContractCount}{"전"}");
            dic.Add("작업사유:폐전", $"{item?.ReplaceJobCnt}{"전"}");
            dic.Add("작업사유:교체", $"{item?.ClusureJobCnt}{"전"}");
            // Manager cell is "department/name rank", then a newline and the contact in
            // parentheses.
            dic.Add("발주담당자", $"{item?.ProjectManagerInfo.Department}/{item?.ProjectManagerInfo.Name} {item?.ProjectManagerInfo.Rank}\n({item?.ProjectManagerInfo.Contact})");
        }
    }

    /// <summary>
    /// 통신 이력 합계 컬럼 추가 처리
    /// </summary>
    /// <param name="menu">메뉴 타입</param>
    /// <param name="dic">대상 딕셔너리</param>
    /// <param name="item">통신 이력 합계 데이터</param>
    public static void FixColumnAdd(MenuType menu, Dictionary<string, string> dic, CommunicationHistoryTotalDtoViewModel item) {
        if (menu == MenuType.통신현황기간별분석_표보기) {
            // The period view takes its date text from DisplayBaseDateTime as given, while the
            // daily and hourly views format BaseDateTime themselves. Counts use n0 and rates use
            // n1.
            dic.Add("일자", $"{item.DisplayBaseDateTime}" ?? "");
            dic.Add("준공수량(전)", $"{item.TotalCompleteCount:n0}" ?? "");
            dic.Add("운영수량(전)", $"{item.TotalOperatingCount:n0}" ?? "");
            dic.Add("수신성공(전)", $"{item.ReceiveSuccessCount:n0}" ?? "");
            dic.Add("수신율(%)", $"{item.ReceiveSuccessRate:n1}" ?? "");
            dic.Add("검침성공(전)", $"{item.GumchimSuccessCount:n0}" ?? "");
            dic.Add("검침율(%)", $"{item.GumchimSuccessRate:n1}" ?? "");
            dic.Add("통신성공(전)", $"{item.CommunicationSuccessCount:n0}" ?? "");
            dic.Add("통신율(%)", $"{item.CommunicationSuccessRate:n1}" ?? "");
        }
        else if (menu == MenuType.통신현황분석_일_표보기) {
            // The daily view has no 준공수량 or 통신성공 columns, so its rows carry two fewer headers than
            // the other two views.
            dic.Add("일자", $"{item.BaseDateTime.ToString("yyyy-MM-dd")}" ?? "");
            dic.Add("운영수량(전)", $"{item.TotalOperatingCount:n0}" ?? "");
            dic.Add("수신성공(전)", $"{item.ReceiveSuccessCount:n0}" ?? "");
            dic.Add("수신율(%)", $"{item.ReceiveSuccessRate:n1}" ?? "");
            dic.Add("검침성공(전)", $"{item.GumchimSuccessCount:n0}" ?? "");
            dic.Add("검침율(%)", $"{item.GumchimSuccessRate:n1}" ?? "");
            dic.Add("통신율(%)", $"{item.CommunicationSuccessRate:n1}" ?? "");
        }
        else if (menu == MenuType.통신현황분석_시_표보기) {
            // Hourly keys end in the hour plus 시, e.g. hour 09 gives a date followed by "09시".
            dic.Add("일자", $"{item.BaseDateTime.ToString("yyyy-MM-dd HH")}" + "시");
            dic.Add("운영수량(전)", $"{item.TotalOperatingCount:n0}" ?? "");
            dic.Add("수신성공(전)", $"{item.ReceiveSuccessCount:n0}" ?? "");
            dic.Add("수신율(%)", $"{item.ReceiveSuccessRate:n1}" ?? "");
            dic.Add("검침성공(전)", $"{item.GumchimSuccessCount:n0}" ?? "");
            dic.Add("검침율(%)", $"{item.GumchimSuccessRate:n1}" ?? "");
            dic.Add("통신성공(전)", $"{item.CommunicationSuccessCount:n0}" ?? "");
            dic.Add("통신율(%)", $"{item.CommunicationSuccessRate:n1}" ?? "");
        }
    }
}
