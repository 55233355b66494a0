/*
 * WPF validation rule that accepts text only if it looks like a plain decimal number and parses to
 * a value between Min and Max inclusive. A regular expression screens the format first, then
 * double.TryParse with the supplied culture produces the value. Empty, whitespace-only and
 * non-string input fail before either step.
 */
using FensaTia.Localization;
using System.Globalization;
using System.Windows.Controls;

namespace FensaTia
{
    public class NumberRangeValidationRule : ValidationRule
    {
        public double Min { get; set; }
        /// <summary>
        /// With the default Min of 0, "-1" is rejected unless Min is lowered.
        /// </summary>
        public double Max { get; set; } = double.MaxValue;

        public override ValidationResult Validate(object value, CultureInfo cultureInfo)
        {
            double result = 0;
            if (value is string inputStr)
            {
                if (!string.IsNullOrWhiteSpace(inputStr))
                {
                    // Allows an optional leading minus, then digits, then at most one dot with
                    // optional digits after it: "-12.5" and "3." match, while ".5", "+1" and "1,5"
                    // do not.
                    bool num = System.Text.RegularExpressions.Regex.IsMatch(inputStr, @"^-?\d+\.?\d*$");
                    if (num == false)
                    {
                        return new ValidationResult(false, $"{Res.common_EnterValidNumber}: {inputStr} / Valid Range: Min={Min} ~ Max={Max}");
                    }

                    if (double.TryParse(inputStr, NumberStyles.Any, cultureInfo.NumberFormat, out result))
                    {
                        // Equal bounds switch the range check off, so with Min = Max = 0 any
                        // number passes, not only 0.
                        if (Min == Max)
                        {
                            return ValidationResult.ValidResult;
                        }
                        else if (result < Min || result > Max)
                        {
                            return new ValidationResult(false, $"{Res.common_OutOrRange}: CurVal={result} / Valid Range: Min={Min} ~ Max={Max}");
                        }
                        else
                        {
                            return ValidationResult.ValidResult;
                        }
                    }
                    else
                    {
                        return new ValidationResult(false, $"{Res.common_EnterNumbersOnly}: {inputStr} / Valid Range: Min={Min} ~ Max={Max}");
                    }
                }
                else
                {
                    return new ValidationResult(false, $"{Res.common_InputIsNullOrEmpty} / Valid Range: Min={Min} ~ Max={Max}");
                }
            }
            else
            {
                return new ValidationResult(false, Res.common_InputIsNotString ?? "");
            }
        }
    }
}
