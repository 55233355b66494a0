/*
 * WPF validation rule that rejects text containing space characters, checking only the start and
 * end or the whole string depending on IsHeaderTailCheckOnly. Non-string values and empty or
 * whitespace-only strings also fail, each with its own localized message.
 */
using FensaTia.Localization;
using System.Globalization;
using System.Windows.Controls;

namespace FensaTia
{
    public class NonSpaceCharValidationRule : ValidationRule
    {
        // Header, Tail 공백 문자만 Check 할지 혹은 중간에도 Check 할지 결정
        public bool IsHeaderTailCheckOnly { get; set; } = true;

        public override ValidationResult Validate(object value, CultureInfo cultureInfo)
        {
            if (value is string inputStr)
            {
                if (!string.IsNullOrWhiteSpace(inputStr))
                {
                    if (IsHeaderTailCheckOnly)
                    {
                        // Only the plain space character is checked, so a leading tab passes.
                        if (inputStr.StartsWith(" "))
                        {
                            return new ValidationResult(false, $"{Res.common_SpaceCharactersNotAllowed}\r\n{Res.common_DeleteSpaceCharacters}");
                        }
                        else if (inputStr.EndsWith(" "))
                        {
                            return new ValidationResult(false, $"{Res.common_SpaceCharactersNotAllowed}\r\n{Res.common_DeleteSpaceCharacters}");
                        }
                    }
                    else
                    {
                        // With the flag off, "a b" fails while "ab" passes.
                        if (inputStr.Contains(" "))
                        {
                            return new ValidationResult(false, $"{Res.common_SpaceCharactersNotAllowed}\r\n{Res.common_DeleteSpaceCharacters}");
                        }

                    }
                    return ValidationResult.ValidResult;
                }
                else
                {
                    // Whitespace-only input such as "   " lands here instead of in the space
                    // checks, so it reports empty input rather than a space error.
                    return new ValidationResult(false, Res.common_InputIsNullOrEmpty ?? "");
                }
            }
            else
            {
                // A null value also fails here, because null does not match the string pattern.
                return new ValidationResult(false, $"{Res.common_InputIsNotString}: {value}");
            }
        }
    }
}
