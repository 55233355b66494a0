/*
 * Static string helpers: re-decoding text between code pages, trimmed and length-limited
 * culture-sensitive comparisons, exact-format date parsing, guarded replace and remove, and taking
 * the part after a colon. The methods share no state. Conversion and parse failures are written to
 * the console and turned into fallback return values instead of exceptions.
 */
using System;
using System.Globalization;
using System.Text;

namespace EldaVio
{
    public class StringUtil
    {
        // 인코딩 변경 처리 (아시아권 생성)
        public static string FixEncoding(string oriStr, string srcEncode ="ISO-8859-1", string dstEncode ="euc-kr")
        {
            if (!string.IsNullOrWhiteSpace(oriStr))
            {
                // 조합형 문자열 인식을 위해 코드페이지 등록
                try
                {
                    // This runs on every call, before the code-page lookups, because encodings
                    // such as euc-kr need the code-pages provider to be found.
                    Encoding.RegisterProvider(CodePagesEncodingProvider.Instance);
                    Encoding dstCodePage = Encoding.GetEncoding(dstEncode);
                    // ISO-8859-1 maps each char to one byte, so text wrongly decoded that way
                    // gives back its raw bytes here, which are then decoded again with the
                    // destination code page.
                    byte[] srcSeriesByte = Encoding.GetEncoding(srcEncode).GetBytes(oriStr);
                    return dstCodePage.GetString(srcSeriesByte);
                }
                catch (Exception e)
                {
                    Console.WriteLine($"FixEncoding() Error : {e.Message} \"{oriStr}\" {srcEncode} -> {dstEncode}");
                    
                }
            }

            // Whitespace-only input and failed conversions come back unchanged, except that null
            // becomes an empty string.
            return oriStr == null ? "" : oriStr;
        }

        // 비교 처리기 : 앞 공백을(Trim) 처리로 비교값 동일하게
        public static int Compare(string oriStr, string compareStr)
        {
            string oriResultStr = string.IsNullOrEmpty(oriStr) ? string.Empty : oriStr.Trim();
            string compareResultStr = string.IsNullOrEmpty(compareStr) ? string.Empty : compareStr.Trim();

            // Two null, empty or blank values are equal. If only one is empty, the culture
            // comparison puts it first.
            if (string.IsNullOrEmpty(oriResultStr) && string.IsNullOrEmpty(compareResultStr)) return 0;

            return String.Compare(oriResultStr, compareResultStr);
        }

        public static int Compare(string oriStr, string compareStr, int fixLength)
        {
            string oriResultStr = string.IsNullOrEmpty(oriStr) ? string.Empty : oriStr.Trim();
            string compareResultStr = string.IsNullOrEmpty(compareStr) ? string.Empty : compareStr.Trim();

            // Trimming comes before the cut, so with fixLength 3, " ABCD " becomes "ABC".
            if (oriResultStr.Length > fixLength)
                oriResultStr = oriResultStr.Substring(0, fixLength);

            if (compareResultStr.Length > fixLength)
                compareResultStr = compareResultStr.Substring(0, fixLength);

            // A trimmed original shorter than fixLength sorts first, whatever the other
            // value is, unless both values are equal, which gives 0.
            if (oriResultStr.Length < fixLength && oriResultStr != compareResultStr)
                return -1;

            // With fixLength 3, "ABCD" and "ABX" compare as "ABC" against "ABX", so the result is
            // negative.
            return String.Compare(oriResultStr, compareResultStr);
        }

        public static string StringMax(string a, string b)
        {
            // A null argument sorts before any string, so StringMax(null, "x") returns "x". Equal
            // values return a.
            if (string.Compare(a, b) < 0) return b;

            return a;
        }


        // 문자열을 DateTime으로 변환
        public static bool TryParseDateTime(string dateStr, out DateTime dateTime)
        {
            dateTime = default(DateTime);

            // 입력된 문자열이 비어 있거나 null인지 확인
            if (string.IsNullOrWhiteSpace(dateStr))
            {
                Console.WriteLine("TryParseDateTime() Error: Input string is null or empty.");
                return false;
            }

            // 포맷 목록 정의
            var formats = new[] { "yyyyMM", "yyyyMMdd", "yyyyMMddHH", "yyyyMMddHHmmss" };

            // TryParseExact를 사용하여 지정된 포맷으로 파싱 시도
            bool success = DateTime.TryParseExact(
                dateStr,
                formats,
                null,  // 문화권 정보
                DateTimeStyles.None,  // 추가 스타일 옵션
                out dateTime
            );

            if (!success)
            {
                Console.WriteLine($"TryParseDateTime() Error: Failed to parse '{dateStr}' with supported formats.");
            }

            return success;
        }

        public static string Replace(string source, string a, string b)
        {
            // A null b passed to string.Replace removes every occurrence of a.
            if (source == null || a == null) return source;

            return source.Replace(a, b);
        }
        public static string Remove(string source, string a)
        {
            if (source == null) return source;

            // Only the trimmed value is compared, so " N " with a equal to "N" gives an empty
            // string. Any other source is returned untrimmed.
            return source.Trim() == a ? string.Empty : source;
        }

        // Array에서 Key/Value 구조에서 Value만 가져옴
        public static string GetCodeName(string code)
        {
            if (!string.IsNullOrEmpty(code))
            {
                if (code.IndexOf(":") >= 0)
                {
                    string[] arr = code.Split(':');
                    // "A:B:C" yields "B" and "A:" yields an empty string. A lone ":" also returns
                    // an empty string, the first split part.
                    if (code.Length == 1) return arr[0];
                    return arr[1];
                }
            }

            return code;
        }

    }
}
