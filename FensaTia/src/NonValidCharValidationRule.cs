/*
 * WPF validation rule that fails when the text contains any character listed in
 * NonValidCharacters. Empty, whitespace-only and non-string input fail too, and each message
 * appends the configured character set.
 */
using FensaTia.Localization;
using System.Globalization;
using System.Windows.Controls;

namespace FensaTia
{
    public class NonValidCharValidationRule : ValidationRule
    {
        public string? NonValidCharacters { get; set; }
        public override ValidationResult Validate(object value, CultureInfo cultureInfo)
        {
            if (value is string inputStr)
            {
                if (!string.IsNullOrWhiteSpace(inputStr))
                {
                    var chars = inputStr.ToCharArray();
                    // Scans the listed characters in order and stops at the first one found in the
                    // input; for example, "a/b" fails when NonValidCharacters is "/:".
                    if (NonValidCharacters.Any(i => chars.Contains(i)))
                    {
                        return new ValidationResult(false, $"{Res.common_EnterValidCharactersOnly}: Hit Char = '{chars.Last()}' / Non Valid Chars ={NonValidCharacters}");
                    }
                    return ValidationResult.ValidResult;
                }
                else
                {
                    return new ValidationResult(false, Res.common_InputIsNullOrEmpty + " / Non Valid Chars =" + NonValidCharacters);
                }
            }
            else
            {
                return new ValidationResult(false, Res.common_InputIsNotString + " / Non Valid Chars =" + NonValidCharacters);
            }
        }
    }
}
