using LanvoRix;
using EldaVio.Util;

namespace PellaRen.Common.Const;

using System.ComponentModel.DataAnnotations;
using System.Reflection;
using System.Text;
using EldaVio;

public class EnumCastUtil
{
    public static EnableType ToEnableType(bool enable) => enable ? EnableType.Enable : EnableType.Disable;
    public bool IsEnableType(EnableType type) => type == EnableType.Enable;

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
    /// Any pair not listed below returns Undefined. For example, Rf is accepted only for the first
    /// three ISP types, and Lte only for Torvetor.
    /// </summary>
    public static IspCommType ToIspCommType(IspType ispType, CommType commType)
    {
        var result = IspCommType.Undefined;
        switch (ispType)
        {
            case IspType.Pridenix:
                result = commType switch
                {
                    CommType.Rf => IspCommType.Pridenix_Rf,
                    CommType.PowerLine => IspCommType.Pridenix_Plc,
                    CommType.Open => IspCommType.Pridenix_Open,
                    CommType.All => IspCommType.Pridenix_All,
                     _ => result
                }; break;
            
            case IspType.Logos:
                result = commType switch
                {
                    CommType.Rf => IspCommType.Logos_Rf,
                    CommType.PowerLine => IspCommType.Logos_Plc,
                    CommType.Open => IspCommType.Logos_Open,
                    CommType.All => IspCommType.Logos_All,
                    _ => result
                };
                break;
            case IspType.PridenixSmartGrid:
                result = commType switch
                {
                    CommType.Rf => IspCommType.PridenixSmartGrid_Rf,
                    CommType.PowerLine => IspCommType.PridenixSmartGrid_Plc,
                    CommType.Open => IspCommType.PridenixSmartGrid_Open,
                    CommType.All => IspCommType.PridenixSmartGrid_All,
                    _ => result
                };
                break;
                
            case IspType.Torvetor:
                result = commType switch
                {
                    CommType.Wyc => IspCommType.Torvetor_Wyc,
                    CommType.PowerLine => IspCommType.Torvetor_Plc,
                    CommType.Open => IspCommType.Torvetor_Open,
                    CommType.All => IspCommType.Torvetor_All,
                    CommType.Lte => IspCommType.Torvetor_Lte,
                    _ => result
                };
                break;
                
            case IspType.ZalvirioEnc:
                result = commType switch
                {
                    CommType.Wyc => IspCommType.ZalvirioEnc_Wyc,
                    CommType.PowerLine => IspCommType.ZalvirioEnc_Plc,
                    CommType.Open => IspCommType.ZalvirioEnc_Open,
                    CommType.All => IspCommType.ZalvirioEnc_All,
                    _ => result
                };
                break;
        }

        return result;
    }

    /// <summary>
    /// Maps each set type to the DML it triggers. A set type not listed here stays Unknown, so any
    /// new SetType needs its own case added.
    /// </summary>
    public static SetTypeDml ToSetTypeDml(SetType setType)
    {
        var result = SetTypeDml.Unknown;
        switch (setType)
        {
            case SetType.Extenal:
            case SetType.Parameter:
            case SetType.UpdateYearFee:
                result = SetTypeDml.Insert;
                break;
            
            case SetType.Unit:
            case SetType.Other:
            case SetType.ExpireDate:
            case SetType.UpdateParameter:
                result = SetTypeDml.Update;
                break;
            
            case SetType.Delete:
            case SetType.AmbinParameter:
                result = SetTypeDml.Remove;
                break;
        }

        return result;
    }

    /// <summary>
    /// endDt must be exactly yyyyMMdd, or ParseExact throws. Whole months are counted by rounding
    /// up days/30, so 61 days left gives 3, which falls in Week. A past date gives zero or less,
    /// which is also Week.
    /// </summary>
    public static PeriodCategory EndDateToPeriod(string endDt)
    {
        var endDate = DateTime.ParseExact(endDt, "yyyyMMdd", System.Globalization.CultureInfo.InvariantCulture);
        var TimeSpans = endDate - DateTime.Now;

        var weekPeriod = Math.Ceiling(TimeSpans.TotalDays / 30);

        var result = weekPeriod switch
        {
            <= 3 => PeriodCategory.Week,
            <= 6 => PeriodCategory.OneMonth,
            <= 9 => PeriodCategory.ThreeMonths,
            _ => PeriodCategory.OverSixMonths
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
        // the result is always Monthly.
        var endDate = DateUtil.ParseDate(endDt) ?? DateTime.MinValue;
        var TimeSpans = DateTime.Now - endDate;

        // Partial days round up, so 3.1 days elapsed counts as 4 and lands in Task.
        var weekPeriod = Math.Ceiling(TimeSpans.TotalDays);

        var result = weekPeriod switch
        {
            <= 3 => RecallPeriodStatus.Instant, // 3일 이하
            <= 7 => RecallPeriodStatus.Task,    // 3~7일
            <= 15 => RecallPeriodStatus.Weekly, // 7~15일
            _ => RecallPeriodStatus.Monthly     // 15일 초과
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
            <= 3 => AbnormalContinuousStatus.Normal,
            <= 29 => AbnormalContinuousStatus.OneWeek,
            _ => AbnormalContinuousStatus.OneMonth
        };

        return result;
    }

    public static RmExpireStatus EndDateToRmExpireStatus(string rmInsertDt, string rmTransDt)
    {
        // This is an ordinal-style compare that keeps the later of the two timestamps. Both must
        // share the yyyyMMddHH layout for string order to match time order.
        var date = string.Compare(rmInsertDt, rmTransDt) >= 0 ? rmInsertDt : rmTransDt;
        // A missing or wrongly sized value counts as Ok, not as expired.
        if (string.IsNullOrWhiteSpace(date) || date.Length != 10)
            return RmExpireStatus.Ok;

        var expireDateTime = DateUtil.ParseDate(date, "yyyyMMddHH");
        if (expireDateTime == null)
            return RmExpireStatus.Ok;

        // The lifetime is eight years from the later timestamp. More than 1095 days left is Ok,
        // more than 365 days is OneYear, and anything else, including a past date, is Expire.
        var expireDate = expireDateTime.Value.AddYears(8);
        var timeSpan = expireDate - DateTime.Now;
        var totalDays = timeSpan.TotalDays;

        var result = totalDays switch
        {
            > 1095 => RmExpireStatus.Ok,
            > 365 => RmExpireStatus.OneYear,
            _ => RmExpireStatus.Expire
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

        // Either date missing yields Under1Year before any span is computed. The register date is
        // still parsed first, so a malformed register date throws even when the dispose date is
        // empty.
        if (string.IsNullOrEmpty(rmRegisterDt))
            return OperatePeriodStatus.Under1Year;

        var registerDate = DateTime.ParseExact(rmRegisterDt, FORMAT, System.Globalization.CultureInfo.InvariantCulture);

        if (string.IsNullOrEmpty(rmDisposeDt))
            return OperatePeriodStatus.Under1Year;

        var disposeDate = DateTime.ParseExact(rmDisposeDt, FORMAT, System.Globalization.CultureInfo.InvariantCulture);

        var TimeSpans = disposeDate - registerDate;

        // Years are approximated as 365 days, leap days ignored, so 1826 days gives 5.003 and
        // falls in Over8's neighbour Under8Year.
        var date = TimeSpans.TotalDays / 365;

        var result = date switch
        {
            < 1 => OperatePeriodStatus.Under1Year,
            < 5 => OperatePeriodStatus.Under5Year,
            < 8 => OperatePeriodStatus.Under8Year,
            _ => OperatePeriodStatus.Over8Year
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
        // Bounds are inclusive, so 130 is Over1 and 130.5 is Over2. The doc's "131~160" leaves no
        // gap for fractional rates.
        switch (rcvRate)
        {
            case <= 130: return CommOverRate.Over1;
            case <= 160: return CommOverRate.Over2;
            case <= 190: return CommOverRate.Over3;
            default: return CommOverRate.Over4;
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
            case <= 7: return CommStatusOverTime.Over1;
            case <= 30: return CommStatusOverTime.Over2;
            case <= 90: return CommStatusOverTime.Over3;
            default: return CommStatusOverTime.Over4;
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
            IsRmUnitRecall.Restoring => RecallStatus.Pending, // 회수중
            IsRmUnitRecall.Recall => RecallStatus.OK, // 회수성공
            IsRmUnitRecall.Collect => RecallStatus.Pending,
            IsRmUnitRecall.Disposed => RecallStatus.Pending,
            _ => throw new ArgumentOutOfRangeException(nameof(IsRmUnitRecall), IsRmUnitRecall, null)
        };

        return result;
    }
    
    public static RecallStatus ToRecallStatus(IsMeterUnitRecall IsRmUnitRecall)
    {
        var result = IsRmUnitRecall switch
        {
            IsMeterUnitRecall.Restoring => RecallStatus.Pending, // 회수중
            IsMeterUnitRecall.Recall => RecallStatus.OK, // 회수성공
            IsMeterUnitRecall.Collect => RecallStatus.Pending,
            IsMeterUnitRecall.Disposed => RecallStatus.Pending,
            _ => throw new ArgumentOutOfRangeException(nameof(IsRmUnitRecall), IsRmUnitRecall, null)
        };

        return result;
    }
    
    public static AssetStatus ToAssetStatus(IsRmUnitRecall IsRmUnitRecall)
    {
        var result = IsRmUnitRecall switch
        {
            IsRmUnitRecall.Recall => AssetStatus.Warehouse, // 보관대
            IsRmUnitRecall.Restoring => AssetStatus.Active, // 정상
            IsRmUnitRecall.Collect => AssetStatus.Restored, // 회수(철거복구)완료
            IsRmUnitRecall.Disposed => AssetStatus.Disconnected, // 공장폐기 기록(단선)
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
            TaxGumChimAbnormalStatus.Normal => TaxGumChimAbnormalFilter.Normal, // 정상
            TaxGumChimAbnormalStatus.Abnormal => TaxGumChimAbnormalFilter.Abnormal, // 이상
            TaxGumChimAbnormalStatus.Nondetect => TaxGumChimAbnormalFilter.Nondetect, // 미검침
            TaxGumChimAbnormalStatus.Total => TaxGumChimAbnormalFilter.Nondetect, // 전체건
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
            SnsAlarmMessageType.kakao => "alimtalk",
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
