/*
 * String helpers for text cleanup, validation, masking, phone-number formatting, Korean byte
 * counting, URL parsing and account values derived from phone numbers. Many methods return their
 * input unchanged, or null, for null or whitespace-only strings instead of throwing. The phone
 * formatters, IsValidCellPhoneNumber and the resident-number masking all gate on IsDigitsDashOnly.
 * The password and user-id generators gate on IsValidCellPhoneNumber, and CountOfDigits and
 * ExtractMeterUnitSerialNumber reuse ExtractDigitsOnly. The byte-count and serial-number methods
 * report failures through LogUtil.AddLog rather than exceptions.
 */
using System.ComponentModel.DataAnnotations;
using System.Net.Http.Json;
using System.Text;
using System.Text.Json;
using System.Text.RegularExpressions;
using System.Web;
using NLog;

namespace LanvoRix;

public static partial class UtilExtensions
{
    /// <summary>
    /// 문자열의 특수문자(중간 공백, 캐리지리턴, 라인피드 등등) 존재 시 모두 제거하여 리턴
    /// </summary>
    /// <param name="self"></param>
    /// <returns></returns>
    public static string? RemoveSpaceChars(this string self)
    {
        // A whitespace-only string is returned as is rather than emptied. Only \n, \r, tab and the
        // ASCII space are removed, so other Unicode whitespace such as a no-break space remains.
        if (string.IsNullOrWhiteSpace(self))
            return self;

        return self.Replace("\n", "")
                   .Replace("\r", "")
                   .Replace("\t", "")
                   .Replace(" ", "");
    }

    /// <summary>
    /// 문자열의 줄바꿈 문자\r\n을 파라미터 newValue로 replace
    /// </summary>
    /// <param name="self"></param>
    /// <param name="newValue"></param>
    /// <returns></returns>
    public static string? ReplaceNewLine(this string self, string newValue)
    {
        // Null, empty or whitespace-only input, and a null newValue, all return the input
        // untouched.
        if (string.IsNullOrWhiteSpace(self))
            return self;
        if (newValue == null)
            return self;

        // \r\n must be replaced before \n; in the other order a Windows break would become \r
        // followed by newValue. A lone \r is left as is. Example: "a\r\nb\nc" with "|" gives
        // "a|b|c".
        return self.Replace("\r\n", newValue)             // 윈도우 스타일
                   .Replace("\n", newValue);              // 유닉스/맥 스타일
    }

    public static string[]? SplitNewLine(this string self)
    {
        // Returns null, not an empty array, for null or whitespace-only input.
        if (string.IsNullOrWhiteSpace(self))
            return null;

        // Listing "\r\n" first makes a Windows break count as one separator. Empty entries are
        // kept, so "a\n\nb" gives three items with an empty middle one. A lone \r does not split.
        return self.Split(new[] { "\r\n", "\n" }, StringSplitOptions.None);
    }

    /// <summary>
    /// 문자열의 줄바꿈 문자 \r, \n을 모두 공백으로 replace하여 한줄 문자열을 리턴
    /// </summary>
    /// <param name="self"></param>
    /// <returns></returns>
    public static string? ToOneLine(this string self)
    {
        if (string.IsNullOrWhiteSpace(self))
            return self;

        // Windows breaks and lone \n each become one space, a lone \r is dropped, and the ends are
        // trimmed. Example: "a\r\nb\rc\n" gives "a bc".
        return self.Replace("\r\n", " ")
                   .Replace("\r", "")
                   .Replace("\n", " ")
                   .Trim();
    }

    public static string? UrlEncode(this string self)
    {
        if (string.IsNullOrWhiteSpace(self))
            return self;

        // HttpUtility.UrlEncode encodes with UTF-8 and turns spaces into '+', so the result suits
        // query strings.
        return HttpUtility.UrlEncode(self);
    }

    /// <summary>
    /// 문자열에 숫자만 포함되어 있으면 true 리턴
    /// </summary>
    /// <param name="self"></param>
    /// <returns></returns>
    public static bool IsDigitsOnly(this string self)
    {
        // Empty or whitespace-only input is false, and any space, sign or decimal point inside the
        // string also makes it false.
        if (string.IsNullOrWhiteSpace(self))
            return false;

        foreach (char c in self)
        {
            // Compares against ASCII '0' to '9' only, so other Unicode digits that char.IsDigit
            // would accept are rejected.
            if (c < '0' || c > '9')
                return false;
        }

        return true;
    }

    /// <summary>
    /// 문자열에서 숫자만 추출하여 리턴
    /// </summary>
    /// <param name="self"></param>
    /// <returns></returns>
    public static string? ExtractDigitsOnly(this string self)
    {
        // Null or whitespace-only input yields null, while a string with no digits yields an empty
        // string. ExtractMeterUnitSerialNumber handles both by checking with IsNullOrWhiteSpace.
        // Example: "A1-2b3" gives "123".
        if (string.IsNullOrWhiteSpace(self))
            return null;

        var result = new List<char>();

        foreach (char c in self)
        {
            if (c >= '0' && c <= '9')
                result.Add(c);
        }

        if (result.Count > 0)
            return string.Concat(result);
        else
            return string.Empty;
    }

    /// <summary>
    /// 문자열 내에 포함된 숫자 개수 리턴
    /// </summary>
    /// <param name="self"></param>
    /// <returns></returns>
    public static int CountOfDigits(this string self)
    {
        // Counts ASCII digits by extracting them first. Null, whitespace-only or digit-free input
        // gives 0. Example: "010-12" gives 5.
        var s = self.ExtractDigitsOnly();

        if (string.IsNullOrWhiteSpace(self))
            return 0;
        else
            return s?.Length ?? 0;
    }


    /// <summary>
    /// DATABASE의 전화번호 포맷은 01012345678, 010-1234-5678 모두 가능함
    /// 따라서, '-'의 사용여부만 판단
    /// </summary>
    /// <param name="self"></param>
    /// <returns></returns>
    public static bool IsDigitsDashOnly(this string self)
    {
        // Dashes may appear anywhere and any number of times, so "---" and "-12-" both pass, while
        // spaces fail.
        if (string.IsNullOrWhiteSpace(self))
            return false;



        // 0~9까지의 숫자와 '-' 이외의 문자가 포함된 경우 false를 리턴
        foreach (char c in self)
        {
            if (c == '-')
                continue;

            if (c < '0' || c > '9')
                return false;
        }

        return true;
    }

    /// <summary>
    /// 0.0 이상의 소수점으로 표현된 실수인지 판단
    /// </summary>
    /// <param name="self"></param>
    /// <returns></returns>
    public static bool IsPositiveRationalOnly(this string self)
    {
        // Unlike IsValidRational, any number of '.' is accepted, so "1.2.3" and "." both return
        // true. Signs, commas and exponents fail.
        if (string.IsNullOrWhiteSpace(self))
            return false;

        // 0~9까지의 숫자와 '.' 이외의 문자가 포함된 경우 false를 리턴
        foreach (char c in self)
        {
            if (c == '.')
                continue;

            if (c < '0' || c > '9')
                return false;
        }

        return true;
    }

    /// <summary>
    /// 문자열이 유효한 실수를 나타내는지 확인합니다.
    /// - 음수 불허
    /// - 숫자와 소수점 하나만 허용 (예: "123" OK, "123.45" OK, "1.2.3" 불가)
    /// - 빈 문자열(또는 null), 영문 포함, 다중 소수점 불가
    /// </summary>
    /// <param name="self">검사할 문자열</param>
    /// <returns>유효하면 true, 그렇지 않으면 false</returns>
    public static bool IsValidRational(this string self)
    {
        // 1) null 또는 빈 문자열 체크
        if (string.IsNullOrWhiteSpace(self))
            return false;

        bool result = true;
        // Dots are counted so that a second one ends the scan as invalid. A single dot in any
        // position passes, so ".5", "5." and "." are all accepted.
        int decimalPointCount = 0;

        // 0 ~ 9, '.' 만 포함돼 있는지 판단
        foreach (var item in self)
        {
            if (item >= '0' && item <= '9')
            {
                result = result && true;
            }
            else if (item == '.')
            {
                ++decimalPointCount;

                if (decimalPointCount <= 1)
                    continue;
                else
                {
                    result = false;
                    break;
                }
            }
            else
            {
                // Any character other than a digit or a dot, including '-' and ',', rejects the
                // string.
                result = false;
                break;
            }
        }

        return result;
    }

    /// <summary>
    /// a~z + A~Z만 포함된 문자열
    /// </summary>
    /// <param name="self"></param>
    /// <returns></returns>
    public static bool IsAlphabet(this string self) => System.Text.RegularExpressions.Regex.IsMatch(self, @"^[a-zA-Z]+$");
    /// <summary>
    /// 가-힣만 포함된 문자열
    /// </summary>
    /// <param name="self"></param>
    /// <returns></returns>
    public static bool IsHangeul(this string self) => System.Text.RegularExpressions.Regex.IsMatch(self, @"^[가-힣]+$");


    /// <summary>
    /// self : 숫자 13개로 표현된 주민등록번호의 뒤 6자리를 마스킹
    /// </summary>
    /// <param name="self"></param>
    /// <returns></returns>
    public static string? ToMaskedSocialSecurityNumber(this string self)
    {
        if (string.IsNullOrWhiteSpace(self))
            return self;

        if (!self.IsDigitsDashOnly())
            return self;

        // Only digits and dashes reach this point. Dashes are removed and exactly 13 digits are
        // required; any other count returns the input as given.
        var cleanedNumber = self.Trim().Replace("-", "");
        if (cleanedNumber.Length != 13)
            return self;

        // Keeps the first six digits and the seventh, then masks the last six. Example:
        // "123456-1234567" gives "123456-1******".
        return $"{cleanedNumber.Substring(0, 6)}-{cleanedNumber.Substring(6, 1)}******";
    }
    public static string? ToMaskedPersonName(this string self)
    {
        if (string.IsNullOrWhiteSpace(self))
            return self;

        // Spaces and dashes are removed before masking, so the output length follows the cleaned
        // name. A name of one character after cleaning returns the original input unmasked.
        // Example: "A B-C" gives "A**".
        var cleanedName = self.Trim().Replace(" ", "").Replace("-", "");

        int length = cleanedName.Length;

        if (length <= 1)
            return self;

        return $"{cleanedName.Substring(0, 1)}{new string('*', length - 1)}"; // 나머지는 '*'
    }

    /// <summary>
    /// Positions are counted among digits only, ignoring separators, so the same indexes work with
    /// or without dashes. An endIndex of -1 masks every digit from startIndex to the end.
    /// </summary>
    public static string? ToMaskedPhoneNumber(this string self, int startIndex, int endIndex = -1, char maskChar = '*')
    {
        if (string.IsNullOrWhiteSpace(self))
            return self;

        if (startIndex < 0)
        {
            LogUtil.AddLog($"startIndex invalid: {startIndex}", LogType.ERROR);
            return self;
        }

        // A bad index combination is logged and the input returned unmasked, without throwing. A
        // startIndex beyond the digit count masks nothing.
        if (endIndex != -1 && endIndex < startIndex)
        {
            LogUtil.AddLog($"endIndex must be greater than or equal to startIndex: startIndex={startIndex} / endIndex={endIndex}", LogType.ERROR);
            return self;
        }

        var sb = new StringBuilder(self.Length);
        int digitIndex = 0;     // 숫자만 카운트
        foreach (char c in self)
        {
            if (!char.IsDigit(c))
            {
                // 숫자가 아니면 그대로 사용
                sb.Append(c);
            }
            else
            {
                // Example: "010-1234-5678" with startIndex 3 and endIndex 6 masks digit positions
                // 3 to 6, giving "010-****-5678". With endIndex -1 it gives "010-****-****".
                // Unlike IsDigitsOnly, char.IsDigit here counts any Unicode decimal digit.
                bool needMask = endIndex != -1 ? (digitIndex >= startIndex && digitIndex <= endIndex) : (digitIndex >= startIndex);
                sb.Append(needMask ? maskChar : c);

                // 숫자만 index 카운트
                digitIndex++;
            }
        }

        return sb.ToString();
    }

    /// <summary>
    /// 휴대폰 번호 포맷팅: 10~11자리 숫자를 xxx-xxx-xxxx/xxx-xxxx-xxxx 형태로 변환하여 반환합니다.
    /// </summary>
    /// <param name="self">숫자만 입력</param>
    /// <returns>xxx-xxxx-xxxx 형태의 문자열</returns>
    public static string? FormatAsCellPhoneNumber(this string self, string delimiter = "-")
    {
        if (string.IsNullOrWhiteSpace(self))
            return self;

        // Input containing anything but digits and dashes, spaces included, is returned unchanged.
        if (!self.IsDigitsDashOnly())
            return self;

        string cleaned = self.Trim().Replace("-", ""); // 숫자만 남김

        // After dashes are removed, only 10 or 11 digits are formatted. Ten digits split 3-3-4, so
        // "0111234567" gives "011-123-4567". Eleven digits split 3-4-4, so "01012345678" gives
        // "010-1234-5678".
        if (cleaned.Length < 10 || cleaned.Length > 11)
            return self; // 예외 처리: 숫자가 10~11자리가 아닌 경우 처리

        if (cleaned.Length == 10)
            return $"{cleaned.Substring(0, 3)}{delimiter}{cleaned.Substring(3, 3)}{delimiter}{cleaned.Substring(6, 4)}";
        else if (cleaned.Length == 11)
            return $"{cleaned.Substring(0, 3)}{delimiter}{cleaned.Substring(3, 4)}{delimiter}{cleaned.Substring(7, 4)}";

        return self;
    }

    /// <summary>
    /// 휴대폰/유선전화번호 포맷팅: 8~11자리 숫자를 xxx-xxxx-xxxx/xx-xxx-xxxx/xxxx-xxxx 형태로 변환하여 반환합니다.
    /// </summary>
    /// <param name="self">숫자만 입력</param>
    /// <returns>xxx-xxxx-xxxx/xx-xxx-xxxx/xxxx-xxxx 형태의 문자열</returns>
    public static string? FormatAsPhoneNumber(this string self, string delimiter = "-")
    {
        // Prefixes other than 02 format 11 digits as 3-4-4, 10 as 3-3-4 and 8 as 4-4. A 9-digit
        // number without the 02 prefix, or any other length, falls through and returns the input
        // unchanged.
        if (string.IsNullOrWhiteSpace(self))
            return self;

        if (!self.IsDigitsDashOnly())
            return self;

        string cleaned = self.Trim().Replace("-", ""); // 숫자만 남김

        // A string made only of dashes passes IsDigitsDashOnly but leaves nothing to format, so it
        // is returned unchanged.
        if (string.IsNullOrEmpty(cleaned))
            return self;

        // 서울지역 : '02-xxx-xxxx' 혹은 '02-xxxx-xxxx' 형태
        if (cleaned.StartsWith("02"))
        {
            // Numbers starting with "02" take a two-digit prefix. Nine digits split 2-3-4 and ten
            // split 2-4-4, so "0212345678" gives "02-1234-5678". Any other length is returned
            // unchanged.
            if (cleaned.Length == 9)
                return $"02{delimiter}{cleaned.Substring(2, 3)}{delimiter}{cleaned.Substring(5)}";
            else if (cleaned.Length == 10)
                return $"02{delimiter}{cleaned.Substring(2, 4)}{delimiter}{cleaned.Substring(6)}";
            else
                return self; // 예외 처리 후 그대로 반환
        }
        else
        {
            // 기타 지역번호 처리
            if (cleaned.Length == 11)
                return $"{cleaned.Substring(0, 3)}{delimiter}{cleaned.Substring(3, 4)}{delimiter}{cleaned.Substring(7)}";
            else if (cleaned.Length == 10)
                return $"{cleaned.Substring(0, 3)}{delimiter}{cleaned.Substring(3, 3)}{delimiter}{cleaned.Substring(6)}";
            else if (cleaned.Length == 8)
                return $"{cleaned.Substring(0, 4)}{delimiter}{cleaned.Substring(4)}";
        }

        // 예외 처리 후 그대로 반환
        return self;
    }

    /// <summary>
    /// EUC-KR 기준의 바이트수를 리턴
    /// </summary>
    /// <param name="self"></param>
    /// <returns></returns>
    public static int GetByteLengthAsEucKr(this string self)
    {
        try
        {
            if (string.IsNullOrEmpty(self))
                return 0;

            // The code page is taken from CodePagesEncodingProvider directly, so no
            // Encoding.RegisterProvider call is needed. ASCII counts one byte and a Hangul
            // syllable two, so "가A" counts 3. Any failure is logged and returns -1, which differs
            // from the 0 returned for empty input.
            var encoding = System.Text.CodePagesEncodingProvider.Instance.GetEncoding(51949);

            return encoding.GetByteCount(self);
        }
        catch (Exception ex)
        {
            LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR, LogSrcType.PC);
            return -1;
        }
    }

    /// <summary>
    /// KSC5601 기준의 바이트수를 리턴
    /// </summary>
    /// <param name="self"></param>
    /// <returns></returns>
    public static int GetByteLengthAsKsc5601(this string self)
    {
        try
        {
            if (string.IsNullOrEmpty(self))
                return 0;

            // Counts the same way as GetByteLengthAsEucKr, but with code page 949, the Windows
            // Korean code page, which covers more Hangul syllables at two bytes each.
            var encoding = System.Text.CodePagesEncodingProvider.Instance.GetEncoding(949);

            return encoding.GetByteCount(self);
        }
        catch (Exception ex)
        {
            LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR, LogSrcType.PC);
            return -1;
        }
    }

    /// <summary>
    /// 문자열 중 XML 파일에 필요한 문자로 변환
    /// </summary>
    /// <param name="self"></param>
    /// <returns></returns>
    public static string ForXml(this string self)
    {
        // SecurityElement.Escape replaces <, >, &, " and ' with their XML entities and leaves
        // every other character as it is.
        return System.Security.SecurityElement.Escape(self);
    }

    public static bool IsValidURL(this string self)
    {
        if (string.IsNullOrWhiteSpace(self))
            return false;


        System.Text.RegularExpressions.Regex reg = new System.Text.RegularExpressions.Regex(@"^(?:http(s)?:\/\/)?[\w.-]+(?:\.[\w\.-]+)+[\w\-\._~:/?#[\]@!\$&'\(\)\*\+,;=.]+$", System.Text.RegularExpressions.RegexOptions.IgnoreCase | System.Text.RegularExpressions.RegexOptions.Compiled);

        return reg.IsMatch(self);
    }

    public static bool IsValidEmail(this string self)
    {
        // Delegates to EmailAddressAttribute, a loose check that accepts a string with exactly one
        // '@' that is neither the first nor the last character. It does not check the domain.
        if (string.IsNullOrWhiteSpace(self))
            return false;
        else
            return new System.ComponentModel.DataAnnotations.EmailAddressAttribute().IsValid(self);
    }

    public static bool IsValidCellPhoneNumber(this string self)
    {
        if (string.IsNullOrWhiteSpace(self))
            return false;

        string s = self;

        s = s.Replace(" ", "");
        // Spaces and dashes are removed first, so the IsDigitsDashOnly check that follows in
        // effect requires digits only.
        s = s.Replace("-", "");

        if (!s.IsDigitsDashOnly())
            return false;

        // Only numbers that start with 010 and have 10 or 11 digits pass. For example, "010
        // 1234-5678" is valid while "011-123-4567" is not.
        if (!s.StartsWith("010"))
            return false;

        if (s.Length < 10 || s.Length > 11)
            return false;

        return true;
    }

    public static bool IsValidPhoneNumber(this string self)
    {
        if (string.IsNullOrWhiteSpace(self))
            return false;

        string s = self;

        s = s.Replace(" ", "");
        s = s.Replace("-", "");

        if (!s.IsDigitsDashOnly())
            return false;

        // Any number with a leading 0 and 9 to 11 digits passes, which covers the 02 area prefix
        // with 9 or 10 digits as well as mobile numbers. 8-digit numbers, which
        // FormatAsPhoneNumber can format, are rejected here.
        if (!s.StartsWith("0"))
            return false;

        if (s.Length < 9 || s.Length > 11)
            return false;

        return true;
    }

    public static bool IsValidFolderName(this string self)
    {
        if (string.IsNullOrWhiteSpace(self))
            return false;

        // Path.GetInvalidPathChars depends on the platform and does not include directory
        // separators, so nested names like "a/b" pass. Only characters that are invalid anywhere
        // in a path are rejected.
        var invalidChars = Path.GetInvalidPathChars();

        foreach (char c in invalidChars)
        {
            if (self.Contains(c))
                return false;
        }

        return true;
    }

    public static bool IsValidFileName(this string self)
    {
        if (string.IsNullOrWhiteSpace(self))
            return false;

        // GetInvalidFileNameChars includes the directory separators, so any path-like name fails.
        // The set differs between Windows and Unix.
        char[] invalidChars = Path.GetInvalidFileNameChars();
        foreach (char invalid in invalidChars)
        {
            if (self.Contains(invalid))
                return false;
        }

        return true;
    }

    /// <summary>
    /// 문자열 중 Y/N을 Bool로 변환
    /// </summary>
    /// <param name="source"></param>
    /// <returns></returns>
    public static bool YnToBool(this string source)
    {
        if (string.IsNullOrWhiteSpace(source))
            return false;

        // The value is trimmed and upper-cased before it is compared with Util.CONST_YN, so case
        // and surrounding spaces do not matter. Anything that matches neither constant gives
        // false.
        source = source.Trim().ToUpper();


        if (source == Util.CONST_YN.Y)
        {
            return true;
        }
        else if (source == Util.CONST_YN.N)
        {
            return false;
        }
        else
        {
            return false;
        }
    }
    /// <summary>
    /// bool형 true, false 데이터를 문자열 Y/N으로 변환 
    /// </summary>
    /// <param name="source"></param>
    /// <returns></returns>
    public static string BoolToYn(this bool source)
    {
        if (source == false)
            return Util.CONST_YN.N;
        else
            return Util.CONST_YN.Y;
    }

    /// <summary>
    /// DateTime data 형 변환
    /// </summary>
    /// <param name="source">입력값</param>
    /// <param name="formatString">입력값의 format,"yyyy-MM-dd HH:mm:ss.fff"</param>
    /// <returns>변환된 DateTime, 실패 시 null</returns>
    public static DateTime? ToDateTime(this string source, string formatString)
    {
        if (string.IsNullOrWhiteSpace(source))
            return null;

        // The source is upper-cased before the exact parse, so formatString must accept upper-case
        // text such as month names or AM/PM designators. The null format provider makes parsing
        // use the current culture.
        source = source.Trim().ToUpper();

        if (DateTime.TryParseExact(source, formatString, null, System.Globalization.DateTimeStyles.None, out DateTime result))
        {
            return result;
        }
        else
        {
            return null;
        }
    }


    /// <summary>
    /// Url로부터 http://, https:// 제거
    /// </summary>
    /// <param name="self"></param>
    /// <returns></returns>
    public static string? StripHttpProtocolPart(this string self)
    {
        var _url = self?.Trim();

        if (string.IsNullOrWhiteSpace(_url))
            return null;

        if (_url.IsValidURL())
        {
            var items = _url.Split("//");
            if (items != null && items.Length > 1)
                return items[1];
            else
                return null;
        }
        return null;
    }

    /// <summary>
    /// Url로부터 Host Address만 추출
    /// </summary>
    /// <param name="self"></param>
    /// <returns></returns>
    public static string? GetHostFromUrl(this string self)
    {
        var _url = self?.Trim();

        if (string.IsNullOrWhiteSpace(_url))
            return null;

        if (Uri.TryCreate(_url, UriKind.Absolute, out Uri? uri))
        {
            return uri.Host;
        }

        return null;
    }

    /// <summary>
    /// Url로부터 Port만 추출
    /// </summary>
    /// <param name="url"></param>
    /// <returns></returns>
    public static int GetPortFromUrl(this string url)
    {
        var _url = url?.Trim();

        if (string.IsNullOrWhiteSpace(_url))
            return -1;

        if (!Uri.TryCreate(_url, UriKind.Absolute, out Uri? uri))
        {
            return -1;
        }

        if (!uri.IsDefaultPort)
        {
            return uri.Port;
        }

        return uri.Scheme switch
        {
            "http" => 80,
            "https" => 443,
            "ftp" => 21,
            _ => -1
        };
    }

    /// <summary>
    /// Url로부터 Host, Port 정보 추출
    /// </summary>
    /// <param name="self"></param>
    /// <returns></returns>
    public static (string? host, int port) GetHostAndPortFromUrl(this string self)
    {
        var _url = self?.Trim();

        if (string.IsNullOrWhiteSpace(_url))
            return (null, -1);

        if (Uri.TryCreate(_url, UriKind.Absolute, out Uri? uri))
        {
            string? _host = uri.Host;
            // Uses the same port rules as GetPortFromUrl on a single parsed Uri. A parse failure
            // or blank input gives (null, -1).
            int _port =
            (!uri.IsDefaultPort)
                ? uri.Port
                : (uri.Scheme switch
                {
                    "http" => 80,
                    "https" => 443,
                    "ftp" => 21,
                    _ => -1
                });

            return (_host, _port);
        }

        return (null, -1);
    }

    /// <summary>
    /// 숫자를 나타내는 문자열에 포함된 , 혹은 .를 정리하여 리턴
    /// </summary>
    /// <param name="self"></param>
    /// <returns></returns>
    public static string? StripInvalidNumberSymbol(this string self)
    {
        // Blank input yields null. Commas are dropped as thousands separators, and every dot after
        // the first is removed. Example: "1,234.5.6" becomes "1234.5.6" and the first dot is at
        // index 4. The left part "1234." is kept and ".5.6" loses its dots, giving "1234.56".
        if (string.IsNullOrWhiteSpace(self?.Trim()))
            return null;

        string result = self;

        if (result.Contains(","))
            result = self.Replace(",", "");

        if (result.Count(i => i == '.') > 1)
        {
            // 첫번째 소수점 이외의 소수점을 모두 제거
            int dotFirstIndex = result.FirstIndexOf(i => i == '.');

            string leftHandOfDot = result.Substring(0, dotFirstIndex + 1);

            // The right part starts at the first dot itself; that dot is removed together with the
            // later ones, and the left part already holds it.
            string rightHandOfDot = result.Substring(dotFirstIndex);
            rightHandOfDot = rightHandOfDot.Replace(".", "");
            result = leftHandOfDot + rightHandOfDot;
        }

        return result;
    }

    /// <summary>
    /// 문자열에 keywords 중 하나라도 포함되어 있으면 true (대소문자 무시)
    /// </summary>
    /// <param name="self"></param>
    /// <param name="keywords"></param>
    /// <returns></returns>
    public static bool ContainsAny(this string self, IEnumerable<string> keywords)
    {
        // Null or empty keywords give false. Matching is ordinal and ignores case, so "ABC"
        // contains "b". self must not be null, because string.Contains is called on it.
        if (keywords.IsNullOrEmpty())
            return false;

        foreach (string keyword in keywords)
        {
            if (self.Contains(keyword, StringComparison.OrdinalIgnoreCase))
                return true;
        }

        return false;
    }

    /// <summary>
    /// 전화번호/휴대폰 번호로부터 로그인 비번 자동 생성.
    /// </summary>
    /// <param name="self">숫자만 포함된 휴대폰/전화번호</param>
    /// <param name="salt">비번 생성에 사용될 Salt 문자열. 앞 3자리만 사용되며 대소문자 구분함</param>
    /// <param name="isModern">true인 경우 11자리 번호만 허용</param>
    /// <returns></returns>
    public static string? GeneratePasswordFromCellPhoneNumber(this string self, string salt = "a!b", bool isModern = true)
    {
        // Only 010 numbers with 10 or 11 digits are accepted, with spaces and dashes allowed.
        // isModern further requires 11 digits, and a blank salt gives null.
        if (!IsValidCellPhoneNumber(self))
            return null;

        var cleaned = self.Trim()?.Replace(" ", "")?.Replace("-", "");

        if (string.IsNullOrWhiteSpace(cleaned))
            return null;

        if (cleaned.Length < 10 || cleaned.Length > 11)
            return null;

        if (isModern)
        {
            if (cleaned.Length < 11)
                return null;
        }

        if (string.IsNullOrWhiteSpace(salt))
            return null;

        // 앞 3자리를 제외한 나머지 숫자
        var onlyNumbers = cleaned.Substring(3);


        // onlyNumbers drops the leading 010 and holds 8 digits for an 11-digit number or 7 for a
        // 10-digit one; with 7 digits backNum4 becomes '0'. The trailing numbers are positions in
        // that remainder.
        char frontNum1 = onlyNumbers.ElementAt(0); // 0
        char frontNum2 = onlyNumbers.ElementAt(1); // 1
        char mediumNum1 = onlyNumbers.ElementAt(2); // 2
        char mediumNum2 = onlyNumbers.ElementAt(3); // 3
        char backNum1 = onlyNumbers.ElementAt(4); // 4
        char backNum2 = onlyNumbers.ElementAt(5); // 5
        char backNum3 = onlyNumbers.ElementAt(6); // 6
        char backNum4 = onlyNumbers.Length == 8 ? onlyNumbers.ElementAt(7) : '0';      // 7인 경우가 있음

        // Only the first three salt characters are used. A shorter salt puts 'x' and 'y' in place
        // of the missing second and third, and the third appears only in the '8' and '9' layouts.
        char saltFront = salt.ElementAt(0); // 0
        char saltMediumFront = salt.Length > 1 ? salt.ElementAt(1) : 'x'; // 1
        char saltMediumBack = salt.Length > 2 ? salt.ElementAt(2) : 'y'; // 2

        // The first digit after 010 picks one of ten fixed layouts of the digits and salt
        // characters. Example: "01012345678" with salt "a!b" leaves "12345678", so frontNum1 is
        // '1', and that layout yields "a!34127856".
        if (frontNum1 == '0')
        {
            return $"{saltFront}{mediumNum1}{mediumNum2}{frontNum1}{frontNum2}{saltMediumFront}{backNum3}{backNum4}{backNum1}{backNum2}";
        }
        else if (frontNum1 == '1')
        {
            return $"{saltFront}{saltMediumFront}{mediumNum1}{mediumNum2}{frontNum1}{frontNum2}{backNum3}{backNum4}{backNum1}{backNum2}";
        }
        else if (frontNum1 == '2')
        {
            return $"{saltFront}{saltMediumFront}{backNum3}{backNum4}{backNum1}{backNum2}{mediumNum1}{mediumNum2}{frontNum1}{frontNum2}";
        }
        else if (frontNum1 == '3')
        {
            return $"{backNum3}{backNum4}{backNum1}{backNum2}{mediumNum1}{mediumNum2}{frontNum1}{frontNum2}{saltFront}{saltMediumFront}";
        }
        else if (frontNum1 == '4')
        {
            return $"{backNum3}{backNum4}{backNum1}{backNum2}{saltFront}{saltMediumFront}{mediumNum1}{mediumNum2}{frontNum1}{frontNum2}";
        }
        else if (frontNum1 == '5')
        {
            return $"{mediumNum2}{mediumNum1}{frontNum2}{saltFront}{saltMediumFront}{backNum1}{backNum3}{backNum2}{backNum4}{frontNum1}";
        }
        else if (frontNum1 == '6')
        {
            return $"{mediumNum2}{mediumNum1}{saltFront}{frontNum2}{backNum1}{backNum3}{backNum2}{backNum4}{frontNum1}{saltMediumFront}";
        }
        else if (frontNum1 == '7')
        {
            return $"{mediumNum2}{mediumNum1}{saltFront}{frontNum2}{backNum1}{frontNum1}{saltMediumFront}{backNum3}{backNum2}{backNum4}";
        }
        else if (frontNum1 == '8')
        {
            return $"{saltMediumBack}{frontNum1}{mediumNum2}{mediumNum1}{frontNum2}{backNum1}{saltMediumFront}{backNum3}{backNum2}{backNum4}";
        }
        else if (frontNum1 == '9')
        {
            return $"{mediumNum2}{mediumNum1}{frontNum2}{backNum1}{saltMediumFront}{backNum3}{frontNum1}{saltMediumBack}{backNum2}{backNum4}";
        }
        else
        {
            return null; // 0~9 이 외의 수가 입력되었을 때 null 리턴됨
        }
    }

    public static string? GenerateUserIdFromCellPhoneNumber(this string self)
    {
        // The user id is the validated number without spaces, dashes and its first three digits,
        // so "010-1234-5678" gives "12345678".
        if (!IsValidCellPhoneNumber(self))
            return null;
        else
            return self.Replace(" ", "").Replace("-", "").Substring(3);
    }

    /// <summary>
    /// 계기/제어유닛 시리얼번호에서 숫자만 추출하고 고객사별 포맷으로 정리
    /// </summary>
    /// <param name="self"></param>
    /// <param name="customer"></param>
    /// <param name="isDigitOlny">자릿수 변환 없이 숫자로만 구성</param>
    /// <returns></returns>
    public static string? ExtractMeterUnitSerialNumber(this string self, ServerCode customer, bool isDigitOlny = false)
    {
        try
        {
            if (string.IsNullOrWhiteSpace(self))
            {
                LogUtil.AddLog($"input is NULL or EMPTY!", LogType.ERROR);
                return null;
            }

            // An unset (0) or ALL customer is logged and the raw input is returned, since no site
            // format can be chosen.
            if (customer == 0 || customer == ServerCode.ALL)
            {
                LogUtil.AddLog($"ServerCode Invalid: customer={customer}", LogType.ERROR);
                return self; // 고객사를 알 수 없으니 입력값 그대로 리턴
            }

            var cleaned = self.Trim()?
                              .Replace(" ", "")?
                              .Replace("-", "");

            if (string.IsNullOrWhiteSpace(cleaned))
                return null;

            // Only ASCII digits are kept. If none remain, the error is logged and the raw input,
            // not null, is returned.
            cleaned = cleaned.ExtractDigitsOnly();

            if (string.IsNullOrWhiteSpace(cleaned))
            {
                LogUtil.AddLog($"처리결과 숫자 없음!", LogType.ERROR);
                return self;
            }

            int len = cleaned.Length;


            // isDigitOlny skips all site formatting and returns the bare digits.
            if (isDigitOlny)
            {
                LogUtil.AddLog($"사이트 포맷 없이 숫자만 추출!", LogType.INFO);
            }
            else
            {
                // Most customer cases break without change and return the digits as extracted;
                // only the 인천 and 부천 groups reshape them. len still holds the digit count from
                // before this switch.
                switch (customer)
                {
                    case ServerCode.담양:
                    case ServerCode.담양_외부:
                        break;

                    case ServerCode.고양:
                    case ServerCode.고양_외부:
                    case ServerCode.고양_DMZ:
                        break;

                    case ServerCode.구리:
                    case ServerCode.구리_외부:
                    case ServerCode.구리_DMZ:
                        break;

                    case ServerCode.시흥:
                    case ServerCode.시흥_외부:
                        break;

                    case ServerCode.충주:
                    case ServerCode.충주_외부:
                        break;

                    case ServerCode.안성:
                    case ServerCode.안성_외부:
                        break;

                    case ServerCode.시연:
                    case ServerCode.로컬:
                    case ServerCode.개발서버:
                    case ServerCode.포팅서버:
                        break;

                    case ServerCode.인천:
                    case ServerCode.인천_외부:
                        // Drops the third digit and keeps at most eight of the remaining digits.
                        // Example: "1234567890" gives "12" + "4567890" = "124567890", which is cut
                        // to "12456789".
                        if (len > 4)
                        {
                            // 세번째 자리를 제외하고 앞 8자리만 사용
                            var first = cleaned.Substring(0, 2);
                            var second = cleaned.Substring(3);
                            string merged = first + second;

                            var startStr = merged.Substring(0, Math.Min(8, merged.Length));
                            cleaned = startStr;
                        }

                        break;

                    case ServerCode.부천:
                    case ServerCode.부천_외부:
                    case ServerCode.부천_운영:

                        // 10자리인 경우 앞 2자리 제거
                        if (len == 10)
                        {
                            // Ten-digit serials lose their first two digits, so "1234567890"
                            // becomes "34567890". Other lengths pass through unchanged.
                            cleaned = cleaned.Substring(2, len - 2);
                        }
                        break;

                    default:
                        break;
                }
            }

            len = cleaned.Length;

            // Logs the input and output with their lengths at DEBUG so the conversion can be
            // traced.
            LogUtil.AddLog($"input={self} / inputLen={self.Length} / output={cleaned}  / outputLen={len}", LogType.DEBUG, LogSrcType.PC);

            return cleaned;
        }
        catch (Exception ex)
        {
            // Any exception is logged with its stack trace and yields null.
            LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR, LogSrcType.PC);
            return null;
        }
    }
}
