/*
 * Enum and dialog-result extensions that turn enum values into display text. GetDescription and
 * GetDisplayAttributeInfo read attributes on the enum field by reflection. GetDisplayAttributeInfo
 * also caches its DisplayAttribute lookup per enum type and value in a shared thread-safe
 * dictionary. Both fall back to ToString() when no attribute is present, and on an exception they
 * log it and return null. ToDisplayString maps DialogReturnType values to fixed Korean labels and
 * falls back to ToString().
 */
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using System.Reflection;
using System.Collections.Concurrent;

namespace LanvoRix;

public static partial class UtilExtensions
{
    // 속성 호출 캐싱
    private static readonly ConcurrentDictionary<string, DisplayAttribute?> _displayAttrCache = new();

    public static string? GetDescription<T>(this T source) where T : Enum
    {
        try
        {
            // The field is looked up by the value's name. A combined flags value (ToString gives
            // "A, B") or an undefined number finds no field and falls through to ToString().
            FieldInfo? fi = source.GetType().GetField(source.ToString());
            if (fi?.GetCustomAttribute(typeof(DescriptionAttribute)) is DescriptionAttribute attributes)
            {
                return attributes.Description;
            }

            // Description Attribute가 없으면 Enum 값 자체를 반환
            return source.ToString();
        }
        catch (Exception ex)
        {
            LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR, LogSrcType.PC);
            return null;
        }

    }

    public static string? GetDisplayAttributeInfo<T>(this T source, DisplayAttrType queryType = DisplayAttrType.DESCRIPTION) where T : Enum
    {
        try
        {
            // Using the full type name plus the value name keeps equal member names of different
            // enums apart. A missing attribute is cached as null too, so the reflection lookup is
            // not repeated for that key, although the factory may run more than once under
            // contention.
            string key = $"{source.GetType().FullName}.{source.ToString()}";

            DisplayAttribute? attribute = _displayAttrCache.GetOrAdd(key, _ =>
            {
                FieldInfo? fi = source.GetType().GetField(source.ToString());
                return fi?.GetCustomAttribute<DisplayAttribute>(false);
            });

            if (attribute != null)
            {
                // Each Get* call returns null when that property is unset, and the value's name is
                // used instead. A queryType outside the four handled members yields null.
                return queryType switch
                {
                    DisplayAttrType.NAME => attribute.GetName() ?? source.ToString(),
                    DisplayAttrType.GROUPNAME => attribute.GetGroupName() ?? source.ToString(),
                    DisplayAttrType.PROMPT => attribute.GetPrompt() ?? source.ToString(),
                    DisplayAttrType.DESCRIPTION => attribute.GetDescription() ?? source.ToString(),
                    _ => null
                };
            }

            // Display Attribute가 없으면 Enum 값 자체를 반환
            return source.ToString();
        }
        catch (Exception ex)
        {
            LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR, LogSrcType.PC);
            return null;
        }
    }

    public static string ToDisplayString(this DialogReturnType self)
    {
        switch (self)
        {
            case DialogReturnType.OK:
                return "확인";
            case DialogReturnType.CANCEL:
                return "취소";
            case DialogReturnType.YES:
                return "네";
            case DialogReturnType.NO:
                return "아니오";
            case DialogReturnType.APPLY:
                return "적용";
            case DialogReturnType.GRANT:
                return "승인";
            case DialogReturnType.DENY:
                return "거부";
            case DialogReturnType.CLOSE:
                return "닫기";
            default:
                return self.ToString();
        }
    }
}
