using LanvoRix;
using EldaVio;

namespace PellaRen.Common.Const;

using System.ComponentModel.DataAnnotations;
using System.Reflection;
using System.Text;
using EldaVio;

public class EnumCastUtil
{
    public static EnableType ToEnableType(bool enable) => enable ? EnableType.활성 : EnableType.비활성;
    public bool IsEnableType(EnableType type) => type == EnableType.활성;

    public static string ToSelect(Type type)
    {
        var sb = new StringBuilder();
        foreach (Enum enumValue in Enum.GetValues(type))
        {
            if (sb.Length > 0)
                sb.AppendLine("union all");
            sb.AppendLine($"select {Convert.ToInt32(enumValue)} as METER_DURABILITY");
        }

        return sb.ToString();
    }
    
    public static (IspType, CommType) ToIspAndCommType(IspCommType ispCommType)
    {
        int value = (int)ispCommType;
        // Packs two codes into one: the tens digit is the ISP type and the units digit is the comm
        // type, so 42 splits into (4, 2). Because of this, CommType values must stay below 10.
        int ispValue = value / 10;
        int commValue = value % 10;
        return ((IspType)ispValue, (CommType)commValue);
    }
    
    /// <summary>
    /// Any pair not listed below returns NONE. For example, LoRa is accepted only for the three
    /// carriers, and UDP only for a direct company link.
    /// </summary>
    public static IspCommType ToIspCommType(IspType ispType, CommType commType)
    {
        var result = IspCommType.NONE;
        switch (ispType)
        {
            case IspType.SKT:
                result = commType switch
                {
                    CommType.LoRa => IspCommType.SKT_LoRa,
                    CommType.NB_IoT => IspCommType.SKT_NB_IoT,
                    CommType.LTE_CAT_M1 => IspCommType.SKT_CAT_M1,
                     _ => result
                }; break;
            
            case IspType.KT:
                result = commType switch
                {
                    CommType.LoRa => IspCommType.KT_LoRa,
                    CommType.NB_IoT => IspCommType.KT_NB_IoT,
                    CommType.LTE_CAT_M1 => IspCommType.KT_CAT_M1,
                    _ => result
                };
                break;
            case IspType.LG_UPlus:
                result = commType switch
                {
                    CommType.LoRa => IspCommType.LGU_LoRa,
                    CommType.NB_IoT => IspCommType.LGU_NB_IoT,
                    CommType.LTE_CAT_M1 => IspCommType.LGU_CAT_M1,
                    _ => result
                };
                break;
                
            case IspType.Company_Direct:
                result = commType switch
                {
                    CommType.NB_IoT => IspCommType.Company_Direct_NB_IOT,
                    CommType.LTE_CAT_M1 => IspCommType.Company_Direct_CAT_M1,
                    CommType.Custom => IspCommType.Company_Direct_Custom,
                    CommType.UDP => IspCommType.Company_Direct_UDP,
                    _ => result
                };
                break;
                
            case IspType.Company_Relay:
                result = commType switch
                {
                    CommType.NB_IoT => IspCommType.Company_Relay_NB_IOT,
                    CommType.LTE_CAT_M1 => IspCommType.Company_Relay_CAT_M1,
                    CommType.Video_Gumchim => IspCommType.영상검침,
                    CommType.Custom => IspCommType.Company_Relay_Custom,
                    _ => result
                };
                break;
        }

        return result;
    }

    /// <summary>
    /// Maps each set type to the DML it triggers. A set type not listed here stays NONE, so any
    /// new SetType needs its own case added.
    /// </summary>
    public static SetTypeDml ToSetTypeDml(SetType setType)
    {
        var result = SetTypeDml.NONE;
        switch (setType)
        {
            case SetType.BULK_INSERT:
            case SetType.INSERT:
            case SetType.TRANS_INSERT:
                result = SetTypeDml.INSERT;
                break;
            
            case SetType.BULK_UPDATE:
            case SetType.UPDATE:
            case SetType.PART_UPDATE:
            case SetType.TRANS_UPDATE:
                result = SetTypeDml.UPDATE;
                break;
            
            case SetType.DELETE:
            case SetType.TRUNCATE:
                result = SetTypeDml.DELETE;
                break;
        }

        return result;
    }

    /// <summary>
    /// endDt must be exactly yyyyMMdd, or ParseExact throws. Whole months are counted by rounding
    /// up days/30, so 61 days left gives 3, which falls in WithinThreeMonths. A past date gives zero
    /// or less, which is also WithinThreeMonths.
    /// </summary>
    public static PeriodCategory EndDateToPeriod(string endDt)
    {
        var endDate = DateTime.ParseExact(endDt, "yyyyMMdd", System.Globalization.CultureInfo.InvariantCulture);
        var TimeSpans = endDate - DateTime.Now;

        var weekPeriod = Math.Ceiling(TimeSpans.TotalDays / 30);

        var result = weekPeriod switch
        {
            <= 3 => PeriodCategory.WithinThreeMonths,
            <= 6 => PeriodCategory.FourToSixMonths,
            <= 9 => PeriodCategory.SevenToNineMonths,
            _ => PeriodCategory.TenToTwelveMonths
        };

        return result;
    }

    /// <summary>
    /// 복구 예상 기간 조건
    /// 3일 이하 - 복구즉시기간
    /// 3~7일 - 복구일주기간
    /// 7~15일 - 복구주간기간
    /// 15일 초과 - 복구월간기간
    /// </summary>
    public static RecallPeriodStatus EndDateToRecallPeriodStatus(string endDt)
    {
        // An unparsable or null date falls back to MinValue. The elapsed days are then huge, so
        // the result is always MoreThanSixteenDays.
        var endDate = DateUtil.ParseDate(endDt) ?? DateTime.MinValue;
        var TimeSpans = DateTime.Now - endDate;

        // Partial days round up, so 3.1 days elapsed counts as 4 and lands in FourToSevenDays.
        var weekPeriod = Math.Ceiling(TimeSpans.TotalDays);

        var result = weekPeriod switch
        {
            <= 3 => RecallPeriodStatus.OneToThreeDays, // 3일 이하
            <= 7 => RecallPeriodStatus.FourToSevenDays,    // 3~7일
            <= 15 => RecallPeriodStatus.EightToFifteenDays, // 7~15일
            _ => RecallPeriodStatus.MoreThanSixteenDays     // 15일 초과
        };

        return result;
    }

    /// <summary>
    /// 지속성 이상 조건
    /// 3일 이하 - 정상
    /// 3일 초과 - 29일 이하 - 1주
    /// 3일 초과 - 29일 초과 - 1개월
    /// </summary>
    public static AbnormalContinuousStatus EndDateToAbnormalContinuousStatus(int abnormalCount)
    {
        var result = abnormalCount switch
        {
            <= 3 => AbnormalContinuousStatus.OneToThreeDay,
            <= 29 => AbnormalContinuousStatus.FourToTwentyNineDays,
            _ => AbnormalContinuousStatus.MoreThanThirtyDays
        };

        return result;
    }

    public static RmExpireStatus EndDateToRmExpireStatus(string rmInsertDt, string rmTransDt)
    {
        // This is an ordinal-style compare that keeps the later of the two timestamps. Both must
        // share the yyyyMMddHH layout for string order to match time order.
        var date = string.Compare(rmInsertDt, rmTransDt) >= 0 ? rmInsertDt : rmTransDt;
        // A missing or wrongly sized value counts as MoreThanThreeYears, not as expired.
        if (string.IsNullOrWhiteSpace(date) || date.Length != 10)
            return RmExpireStatus.MoreThanThreeYears;

        var expireDateTime = DateUtil.ParseDate(date, "yyyyMMddHH");
        if (expireDateTime == null)
            return RmExpireStatus.MoreThanThreeYears;

        // The lifetime is eight years from the later timestamp. More than 1095 days left is
        // MoreThanThreeYears, more than 365 days is OneYearToThreeYears, and anything else,
        // including a past date, is WithinOneYear.
        var expireDate = expireDateTime.Value.AddYears(8);
        var timeSpan = expireDate - DateTime.Now;
        var totalDays = timeSpan.TotalDays;

        var result = totalDays switch
        {
            > 1095 => RmExpireStatus.MoreThanThreeYears,
            > 365 => RmExpireStatus.OneYearToThreeYears,
            _ => RmExpireStatus.WithinOneYear
        };
        return result;
    }

    /// <summary>
    /// 운영기간 조건
    /// - 1년미만 : 운영기간 0  ( 복합 지표상 0점 )
    /// - 5년 미만 : 운영기간 1 ( 복합 지표상 +25점 )
    /// - 8년 미만 : 운영기간 2 ( 복합 지표상 +50점 )
    /// - 8년 초과 : 운영기간 3 ( 복합 지표상 +75점 )
    /// </summary>
    public static OperatePeriodStatus DateToOperatePeriodStatus(string rmRegisterDt, string rmDisposeDt)
    {
        const string FORMAT = "yyyyMMddHHmmss";

        // Either date missing yields WithinOneYear before any span is computed. The register date is
        // still parsed first, so a malformed register date throws even when the dispose date is
        // empty.
        if (string.IsNullOrEmpty(rmRegisterDt))
            return OperatePeriodStatus.WithinOneYear;

        var registerDate = DateTime.ParseExact(rmRegisterDt, FORMAT, System.Globalization.CultureInfo.InvariantCulture);

        if (string.IsNullOrEmpty(rmDisposeDt))
            return OperatePeriodStatus.WithinOneYear;

        var disposeDate = DateTime.ParseExact(rmDisposeDt, FORMAT, System.Globalization.CultureInfo.InvariantCulture);

        var TimeSpans = disposeDate - registerDate;

        // Years are approximated as 365 days, leap days ignored, so 1826 days gives 5.003 and
        // falls in SixToFEightYears.
        var date = TimeSpans.TotalDays / 365;

        var result = date switch
        {
            < 1 => OperatePeriodStatus.WithinOneYear,
            < 5 => OperatePeriodStatus.TwoToFiveYears,
            < 8 => OperatePeriodStatus.SixToFEightYears,
            _ => OperatePeriodStatus.MoreThanNineYears
        };

        return result;
    }

    /// <summary>
    /// 계약종합사용효율조건
    /// 130% 이하 - 이상치기준1
    /// 131% ~ 160% - 이상치기준2
    /// 161 ~ 190% - 이상치기준3
    /// 190% 초과 - 이상치기준4
    /// </summary>
    public static CommOverRate RcvRateToCommOverRate(double rcvRate)
    {
        // Bounds are inclusive, so 130 is BETWEEN_100_130 and 130.5 is BETWEEN_130_160. The doc's "131~160" leaves no
        // gap for fractional rates.
        switch (rcvRate)
        {
            case <= 130: return CommOverRate.BETWEEN_100_130;
            case <= 160: return CommOverRate.BETWEEN_130_160;
            case <= 190: return CommOverRate.BETWEEN_160_190;
            default: return CommOverRate.OVER_190;
        }
    }

    /// <summary>
    /// 통신 상태 지속시간
    /// 1. 7일 이하 - 1점
    /// 2. 7일 초과 ~ 1개월까지 - 2점 
    /// 3. 1개월 초과 ~ 3개월까지 - 3점
    /// 4. 3개월 초과 시 - 4점
    /// </summary>
    public static CommStatusOverTime RcvRateToCommStatusOverTime(int continueCount)
    {
        switch (continueCount)
        {
            // The count is read as days, with 30 standing for one month and 90 for three months.
            case <= 7: return CommStatusOverTime.WithinOneWeek;
            case <= 30: return CommStatusOverTime.OneWeekToOneMonth;
            case <= 90: return CommStatusOverTime.OneMonthToThreeMonth;
            default: return CommStatusOverTime.OverThreeMonth;
        }
    }

    public static string GetDisplayNamesAsString<T>(List<T> enumList) where T : Enum
    {
        // Duplicates are dropped after mapping, so two values that share a display name appear
        // once.
        return string.Join(",", enumList.Select(e => GetEnumDisplayName(e)).Distinct());
    }

    public static string GetEnumDisplayName<T>(T enumValue) where T : Enum
    {
        // Flag combinations or undefined values have no matching field. In that case the raw
        // ToString text is used instead.
        var field = enumValue.GetType().GetField(enumValue.ToString());
        var displayAttribute = field?.GetCustomAttribute<DisplayAttribute>();

        return displayAttribute?.Name ?? enumValue.ToString();
    }
    
    /// <summary>
    /// 회수결과 조건
    /// </summary>
    public static RecallStatus ToRecallStatus(IsRmUnitRecall IsRmUnitRecall)
    {
        var result = IsRmUnitRecall switch
        {
            IsRmUnitRecall.회수_미확인 => RecallStatus.회수_미확인, // 회수중
            IsRmUnitRecall.회수_완료 => RecallStatus.회수_완료, // 회수성공
            IsRmUnitRecall.폐기처리_불용 => RecallStatus.회수_미확인,
            IsRmUnitRecall.폐기처리_분실 => RecallStatus.회수_미확인,
            _ => throw new ArgumentOutOfRangeException(nameof(IsRmUnitRecall), IsRmUnitRecall, null)
        };

        return result;
    }
    
    public static RecallStatus ToRecallStatus(IsMeterUnitRecall IsRmUnitRecall)
    {
        var result = IsRmUnitRecall switch
        {
            IsMeterUnitRecall.회수_미확인 => RecallStatus.회수_미확인, // 회수중
            IsMeterUnitRecall.회수_완료 => RecallStatus.회수_완료, // 회수성공
            IsMeterUnitRecall.폐기처리_불용 => RecallStatus.회수_미확인,
            IsMeterUnitRecall.폐기처리_분실 => RecallStatus.회수_미확인,
            _ => throw new ArgumentOutOfRangeException(nameof(IsRmUnitRecall), IsRmUnitRecall, null)
        };

        return result;
    }
    
    public static AssetStatus ToAssetStatus(IsRmUnitRecall IsRmUnitRecall)
    {
        var result = IsRmUnitRecall switch
        {
            IsRmUnitRecall.회수_완료 => AssetStatus.예비기기_회수완료, // 보관대
            IsRmUnitRecall.회수_미확인 => AssetStatus.운영기기, // 정상
            IsRmUnitRecall.폐기처리_불용 => AssetStatus.폐기기기_불용, // 폐기처리(불용)
            IsRmUnitRecall.폐기처리_분실 => AssetStatus.폐기기기_분실, // 폐기처리(분실)
            _ => throw new ArgumentOutOfRangeException(nameof(IsRmUnitRecall), IsRmUnitRecall, null)
        };

        return result;
    }
    
    public static TEnum ConvertStringToEnum<TEnum>(string enumString) where TEnum : struct, Enum
    {
        // A failed parse is ignored, and the enum's zero value is returned.
        Enum.TryParse(enumString, out TEnum result);
        return result;
    }

    public static TEnum[] GetEnumsByPartialName<TEnum>(string partialName) where TEnum : Enum
    {
        return typeof(TEnum)
            .GetFields(System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Static)
            .Where(f => f.GetCustomAttribute<DisplayAttribute>()?.Name.Contains(partialName) ?? false)
            .Select(f => (TEnum)f.GetValue(null))
            .ToArray();
    }

    public static TaxGumChimAbnormalFilter ConvertToAbnormalFilter(TaxGumChimAbnormalStatus status)
    {
        var convert = status switch
        {
            TaxGumChimAbnormalStatus.과다 => TaxGumChimAbnormalFilter.과다, // 과다
            TaxGumChimAbnormalStatus.과소 => TaxGumChimAbnormalFilter.과소, // 과소
            TaxGumChimAbnormalStatus.ALL => TaxGumChimAbnormalFilter.ALL, // 전체건
            TaxGumChimAbnormalStatus.정상 or TaxGumChimAbnormalStatus.초기화_교체 or TaxGumChimAbnormalStatus.통신장애
                or TaxGumChimAbnormalStatus.기타 or TaxGumChimAbnormalStatus.원보계량기 => TaxGumChimAbnormalFilter.기타, // 기타
            _ => throw new ArgumentOutOfRangeException(nameof(status), status, null)
        };

        return convert;
    }

    public static string ConvertToMessageType(SnsAlarmMessageType messageType)
    {
        var result = messageType switch
        {
            SnsAlarmMessageType.Sms => "sms",
            SnsAlarmMessageType.Mms => "mms",
            SnsAlarmMessageType.Alimtalk => "alimtalk",
            _ => "alimtalk" // 서비스 가입자용 기본 메시지 타입은 알림톡
        };

        return result;
    }

    public static List<string> GetDisplayNamesFromCommaSeparatedValues<TEnum>(string commaSeparatedValues)
        where TEnum : Enum
    {
        var names = new List<string>();
        if (string.IsNullOrEmpty(commaSeparatedValues)) return names;

        var values = commaSeparatedValues.Split(',');
        foreach (var value in values)
        {
            // Entries are trimmed before parsing. Each bad entry adds "Unknown", so the output has
            // one name per input entry.
            if (int.TryParse(value.Trim(), out int intValue) && Enum.IsDefined(typeof(TEnum), intValue))
            {
                var enumValue = (TEnum)Enum.ToObject(typeof(TEnum), intValue);
                names.Add(GetDisplayName(enumValue));
            }
            else
            {
                names.Add("Unknown");
            }
        }

        return names;
    }

    public static List<TEnum> ConvertStringToEnumList<TEnum>(string values) where TEnum : struct, Enum
    {
        if (string.IsNullOrWhiteSpace(values))
            return new List<TEnum>();

        return values
            .Split(',', StringSplitOptions.RemoveEmptyEntries)
            .Select(value =>
            {
                // Unlike the method above, entries are not trimmed, so " 2" is rejected. Rejected
                // entries are dropped rather than reported.
                if (int.TryParse(value, out int intValue) && Enum.IsDefined(typeof(TEnum), intValue))
                {
                    return (TEnum)Enum.ToObject(typeof(TEnum), intValue);
                }

                return default(TEnum);
            })
            .Where(e => !e.Equals(default(TEnum))) // Filter out any default/undefined enums
            .ToList();
    }

    public static string GetDisplayName<TEnum>(TEnum enumValue) where TEnum : Enum
    {
        var field = enumValue.GetType().GetField(enumValue.ToString());
        return field?.GetCustomAttribute<DisplayAttribute>()?.Name ?? enumValue.ToString();
    }

    public static int? GetEnumValueByDisplayName<TEnum>(string partialDisplayName) where TEnum : Enum
    {
        var fields = typeof(TEnum).GetFields();

        foreach (var field in fields)
        {
            var displayAttribute = field.GetCustomAttribute<DisplayAttribute>();
            // The match is an exact, case-sensitive comparison, despite the parameter name. The
            // int cast assumes an int-backed enum.
            if (displayAttribute?.Name != null && displayAttribute.Name.Equals(partialDisplayName))
            {
                return (int)field.GetValue(null)!;
            }
        }

        return null;
    }

    public static List<AlarmTypeDetail> GetAlarmTypeDetails<T>(Func<AlarmTypeDetail, bool> filter = null)
        where T : Enum
    {
        List<AlarmTypeDetail> getdetails = Enum.GetValues(typeof(T))
            .Cast<T>()
            .Select(enumValue => new AlarmTypeDetail()
            {
                Name = enumValue.GetType().GetField(enumValue.ToString())
                    ?.GetCustomAttributes(typeof(DisplayAttribute), false).OfType<DisplayAttribute>().FirstOrDefault()
                    ?.Name ?? enumValue.ToString(),
                Value = Convert.ToInt32(enumValue)
            })
            .ToList();

        // The filter runs after all values are built, so a null filter returns every enum member.
        if (filter != null)
            getdetails = getdetails.Where(filter).ToList();
        return getdetails;
    }
}
