/*
 * Restricts what a TextBox accepts according to InputMode, and can also regroup digits with
 * thousands commas as the user types. Typed text is checked in PreviewTextInput against the text
 * the box would hold after the keystroke. Pastes go through the DataObject pasting handler under
 * the same rules. PreviewKeyDown blocks Space, IME keys and whichever Ctrl+V/C/X shortcuts the
 * flags forbid. While the box has focus, TextChanged strips characters outside the mode's
 * whitelist, then reformats and restores the caret by counting non-comma characters; both rewrites
 * set _isFormatting around their own Text write.
 */
using System.Text.RegularExpressions;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace DorleZo
{
    /// <summary>
    /// 유저 입력값만 허용하는 Behavior
    /// </summary>
    public class TextBoxInputTypeSetBehavior : Microsoft.Xaml.Behaviors.Behavior<TextBox>
    {
        /* --------------------------------------------------------------------- */

        public static readonly DependencyProperty CanCopyOrCutProperty = DependencyProperty.Register("CanCopyOrCut", typeof(bool), typeof(TextBoxInputTypeSetBehavior),
            new FrameworkPropertyMetadata(true));

        /// <summary>
        /// Read each time an event fires, by both the Ctrl+V key check and the pasting handler, so
        /// a change takes effect on the next paste without re-attaching.
        /// </summary>
        public static readonly DependencyProperty CanPasteProperty = DependencyProperty.Register("CanPaste", typeof(bool), typeof(TextBoxInputTypeSetBehavior),
            new FrameworkPropertyMetadata(true));

        /// <summary>
        /// Changing the mode runs ApplyInputMode; the handlers themselves read InputMode every time
        /// they fire.
        /// </summary>
        public static readonly DependencyProperty InputModeProperty = DependencyProperty.Register("InputMode", typeof(TextInputMode), typeof(TextBoxInputTypeSetBehavior),
             new FrameworkPropertyMetadata(TextInputMode.Default, new PropertyChangedCallback(OnInputModeChanged)));

        /// <summary>
        /// Used only when InputMode is Regex; in that mode a null or empty pattern rejects all
        /// typed and pasted input.
        /// </summary>
        public static readonly DependencyProperty InputModeRegexPatternProperty = DependencyProperty.Register("InputModeRegexPattern", typeof(string), typeof(TextBoxInputTypeSetBehavior),
             new FrameworkPropertyMetadata(null, new PropertyChangedCallback(OnInputModeRegexPatternChanged)));

        /// <summary>
        /// 정수/실수 표시 시 천 단위 콤마 표시 여부
        /// </summary>
        public static readonly DependencyProperty UseThousandSeparatorProperty = DependencyProperty.Register("UseThousandSeparator", typeof(bool), typeof(TextBoxInputTypeSetBehavior),
            new FrameworkPropertyMetadata(false));

        /// <summary>
        /// Simple Double 입력 허용 시 최대 소수점 자릿수 (-1 = 무제한)
        /// </summary>
        public static readonly DependencyProperty MaxDecimalPlacesProperty = DependencyProperty.Register("MaxDecimalPlaces", typeof(int), typeof(TextBoxInputTypeSetBehavior),
            new FrameworkPropertyMetadata(-1));

        /// <summary>
        /// Set while this behavior writes Text itself, so the TextChanged raised by that write
        /// returns at once instead of filtering and formatting again.
        /// </summary>
        private bool _isFormatting;

        /// <summary>
        /// 복사/잘라내기 허용 여부
        /// </summary>
        public bool CanCopyOrCut { get => (bool)GetValue(CanCopyOrCutProperty); set => SetValue(CanCopyOrCutProperty, value); }

        /// <summary>
        /// 붙여넣기 허용 여부
        /// </summary>
        public bool CanPaste { get => (bool)GetValue(CanPasteProperty); set => SetValue(CanPasteProperty, value); }

        /// <summary>
        /// 입력 허용 모드
        /// </summary>
        public TextInputMode InputMode { get => (TextInputMode)GetValue(InputModeProperty); set => SetValue(InputModeProperty, value); }
        private static void OnInputModeChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            (d as TextBoxInputTypeSetBehavior).ApplyInputMode();
        }

        private static void OnInputModeRegexPatternChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            (d as TextBoxInputTypeSetBehavior).ApplyInputMode();
        }

        /// <summary>
        /// InputMode 가 Regex 인 경우 적용할 Regex Pattern
        /// </summary>
        public string InputModeRegexPattern { get => (string)GetValue(InputModeRegexPatternProperty); set => SetValue(InputModeRegexPatternProperty, value); }

        /// <summary>
        /// 정수/실수 표시 시 천 단위 콤마 표시 여부
        /// </summary>
        public bool UseThousandSeparator { get => (bool)GetValue(UseThousandSeparatorProperty); set => SetValue(UseThousandSeparatorProperty, value); }

        /// <summary>
        /// Simple Double 입력 허용 시 최대 소수점 자릿수 (-1 = 무제한)
        /// </summary>
        public int MaxDecimalPlaces { get => (int)GetValue(MaxDecimalPlacesProperty); set => SetValue(MaxDecimalPlacesProperty, value); }

        /// <summary>
        /// The DataObject pasting and copying handlers also catch paste and copy started from the
        /// context menu, while PreviewKeyDown stops only the keyboard shortcuts.
        /// </summary>
        protected override void OnAttached()
        {
            base.OnAttached();
            this.AssociatedObject.PreviewKeyDown += this.AssociatedObject_PreviewKeyDown;
            this.AssociatedObject.PreviewTextInput += this.AssociatedObject_PreviewTextInput;
            this.AssociatedObject.TextChanged += this.AssociatedObject_TextChanged;
            DataObject.AddPastingHandler(this.AssociatedObject, this.AssociatedObject_Pasting);
            DataObject.AddCopyingHandler(this.AssociatedObject, this.AssociatedObject_Copying);
        }

        protected override void OnDetaching()
        {
            base.OnDetaching();
            this.AssociatedObject.PreviewKeyDown -= this.AssociatedObject_PreviewKeyDown;
            this.AssociatedObject.PreviewTextInput -= this.AssociatedObject_PreviewTextInput;
            this.AssociatedObject.TextChanged -= this.AssociatedObject_TextChanged;
            DataObject.RemovePastingHandler(this.AssociatedObject, this.AssociatedObject_Pasting);
            DataObject.RemoveCopyingHandler(this.AssociatedObject, this.AssociatedObject_Copying);
        }

        private void AssociatedObject_PreviewTextInput(object sender, TextCompositionEventArgs e)
        {
            string inputText = e.Text;

            // Whitespace-only compositions are dropped in every mode, including Default and Regex,
            // so spaces can't be typed; PreviewKeyDown blocks the Space key as well.
            if (string.IsNullOrWhiteSpace(inputText))
            {
                e.Handled = true;
                return;
            }

            switch(this.InputMode)
            {
                case TextInputMode.Regex:
                    // Only the typed chunk is matched, not the whole resulting text, and IsMatch
                    // succeeds on a match anywhere unless the pattern has its own anchors.
                    // Example: pattern [0-9] accepts the keystroke "5" and rejects "a".
                    e.Handled = string.IsNullOrEmpty(InputModeRegexPattern) || Regex.IsMatch(inputText, InputModeRegexPattern) is false;
                    break;
                default:
                    // Validates the whole text as it would be after this keystroke, with the
                    // selection replaced. Example: text "1.2" with the caret at the end,
                    // SimpleDouble and MaxDecimalPlaces 1: the candidate "1.23" fails, so the key
                    // is swallowed.
                    e.Handled = !IsValidText(GetActualText(inputText));
                    break;
            }
        }

        private void AssociatedObject_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            // Space 및 한글키 입력 Block
            if (e.Key == Key.Space || e.Key == Key.ImeProcessed)
            {
                e.Handled = true;
                return;
            }

            // Modifiers must be exactly Control, so a shortcut pressed with Shift or Alt also held
            // is not blocked here.
            if (this.CanPaste == false && Keyboard.Modifiers == ModifierKeys.Control && e.Key == Key.V)
            {
                e.Handled = true;
            }

            if (this.CanCopyOrCut == false && Keyboard.Modifiers == ModifierKeys.Control && (e.Key == Key.C || e.Key == Key.X))
            {
                e.Handled = true;
            }
        }

        private void AssociatedObject_TextChanged(object sender, TextChangedEventArgs e)
        {
            if (this._isFormatting)
                return;

            // Filtering runs only while the box has keyboard focus, so text set by code or binding
            // while unfocused keeps characters outside the whitelist.
            if (this.AssociatedObject.IsKeyboardFocused)
                RemoveDisallowedChars();

            if (this.UseThousandSeparator is false)
                return;

            var textBox = this.AssociatedObject;
            string current = textBox.Text ?? "";

            // 현재 커서 왼쪽 raw(콤마 제외) 문자 수 계산
            int oldCaret = textBox.SelectionStart;
            // Counts characters left of the caret, ignoring commas. Regrouping moves the commas,
            // but the other characters keep their order.
            int rawCountBefore = 0;
            for (int i = 0; i < oldCaret && i < current.Length; i++)
                if (current[i] != ',') rawCountBefore++;

            // 포맷 적용
            string raw = current.Replace(",", "");
            // Formatting applies in any InputMode and works on the comma-stripped text.
            string formatted = FormatNumberString(raw);
            // Returning when nothing changed avoids a Text write, which would raise TextChanged
            // again and move the caret.
            if (formatted == current) return;   // 변화 없으면 종료

            this._isFormatting = true;
            try
            {
                textBox.Text = formatted;

                // 새 커서 위치 계산: rawCount 만큼의 문자를 포함한 위치
                int newCaret = 0;
                int seen = 0;
                // Walks the new text until as many non-comma characters have been passed as were
                // left of the old caret. Example: "1234" with the caret at 4 becomes "1,234";
                // passing 1, the comma, 2, 3 and 4 leaves the caret at 5, after the last digit.
                while (newCaret < formatted.Length && seen < rawCountBefore)
                {
                    if (formatted[newCaret] != ',') seen++;
                    newCaret++;
                }

                textBox.SelectionStart = newCaret;
                textBox.SelectionLength = 0;
            }
            finally
            {
                this._isFormatting = false;
            }
        }

        private void AssociatedObject_Copying(object sender, DataObjectCopyingEventArgs e)
        {
            if (this.CanCopyOrCut == false)
            {
                // Covers copies and cuts started other than by Ctrl+C/X, such as from the context
                // menu.
                e.CancelCommand();
            }
        }

        private void AssociatedObject_Pasting(object sender, DataObjectPastingEventArgs e)
        {
            // 붙여넣기를 막아야 한다면....
            if (this.CanPaste == false)
            {
                e.CancelCommand();
                return;
            }

            // Default mode accepts any pasted payload without checking, just as IsValidText
            // accepts anything for typed input in Default.
            if (this.InputMode == TextInputMode.Default)
                return;

            // Text가 있는지 확인하고, 자동 정정
            if (e.SourceDataObject.GetDataPresent(DataFormats.UnicodeText, true) == false)
            {
                // In every mode other than Default, a paste with no Unicode text, even after
                // format conversion, is refused outright.
                e.CancelCommand();
                return;
            }

            string payloadText = e.SourceDataObject.GetData(DataFormats.UnicodeText) as string ?? "";

            // Regex mode tests the pasted payload alone, while the other modes test the whole text
            // the box would hold after the paste. Any failure cancels the entire paste rather than
            // trimming it.
            bool result = this.InputMode switch
            {
                TextInputMode.Regex => !string.IsNullOrEmpty(InputModeRegexPattern) && Regex.IsMatch(payloadText, InputModeRegexPattern),
                _ => IsValidText(GetActualText(payloadText)),
            };

            if (result == false)
            {
                e.CancelCommand();
            }
        }

        /// <summary>
        /// 허용되지 않은 문자를 텍스트박스에서 즉시 제거한다.
        /// 커서 위치는 제거된 문자 수만큼 보정한다.
        /// </summary>
        private void RemoveDisallowedChars()
        {
            var textBox = this.AssociatedObject;
            string current = textBox.Text ?? "";
            if (current.Length == 0)
                return;

            int oldCaret = textBox.SelectionStart;

            // 커서 왼쪽(앞쪽) 영역에서 제거된 문자 수 → 보정량 계산
            int removedBeforeCaret = 0;
            // Rebuilds the text from whitelisted characters and counts the removed ones left of
            // the caret. Example: Digit mode, text "12a3" with the caret at 3: the "a" at index 2
            // is dropped, giving "123" with the caret at 3 - 1 = 2.
            var sb = new System.Text.StringBuilder(current.Length);
            for (int i = 0; i < current.Length; i++)
            {
                if (IsAllowedChar(current[i]))
                {
                    sb.Append(current[i]);
                }
                else if (i < oldCaret)
                {
                    // 커서 왼쪽에 있는 허용되지 않은 문자 → 보정 필요
                    removedBeforeCaret++;
                }
            }

            string filtered = sb.ToString();
            // No write when nothing was removed, so the caret stays where it is.
            if (filtered == current)
                return;

            // The guard makes the nested TextChanged from this write return. The outer TextChanged
            // then goes on to formatting with the filtered text.
            this._isFormatting = true;
            try
            {
                textBox.Text = filtered;

                textBox.SelectionStart = Math.Max(0, oldCaret - removedBeforeCaret);
                textBox.SelectionLength = 0;
            }
            finally
            {
                this._isFormatting = false;
            }
        }

        /// <summary>
        /// Per-mode character whitelist, used only by RemoveDisallowedChars. The numeric modes
        /// allow commas so thousands separators survive filtering; Default and Regex allow every
        /// character.
        /// </summary>
        private bool IsAllowedChar(char c) => this.InputMode switch
        {
            TextInputMode.Digit => char.IsAsciiDigit(c),
            TextInputMode.PhoneNumber => char.IsAsciiDigit(c) || c == '-',
            TextInputMode.SimpleInt => char.IsAsciiDigit(c) || c == '-' || c == ',',
            TextInputMode.SimpleIntPositive => char.IsAsciiDigit(c) || c == ',',
            TextInputMode.SimpleIntPositiveNonZero => char.IsAsciiDigit(c) || c == ',',
            TextInputMode.SimpleDouble => char.IsAsciiDigit(c) || c == '-' || c == '.' || c == ',',
            TextInputMode.SimpleDoublePositive => char.IsAsciiDigit(c) || c == '.' || c == ',',
            TextInputMode.IPv4 => char.IsAsciiDigit(c) || c == '.',
            TextInputMode.AlphaNumeric => char.IsAsciiLetterOrDigit(c) || char.IsWhiteSpace(c),
            _ => true,  // Default / Regex: 화이트리스트 불가 → 전체 허용
        };

        private bool IsValidText(string text)
        {
            // Empty text is accepted in every mode, so the box can always be cleared, even in
            // Digit or SimpleIntPositiveNonZero mode.
            if (string.IsNullOrEmpty(text))
                return true;

            // raw 숫자 (콤마 제거) 로 정규식 검사
            string raw = text.Replace(",", "");
            // Limits the digits after the decimal point: MaxDecimalPlaces 2 gives the quantifier
            // {0,2}, and any negative value gives * for no limit.
            string decPart = this.MaxDecimalPlaces >= 0 ? $"{{0,{this.MaxDecimalPlaces}}}" : "*";
            
            // The int and double modes check raw, so commas don't count; Digit, PhoneNumber,
            // AlphaNumeric and IPv4 check the text as it stands. The int and double patterns
            // accept partial input such as "-" or ".", so a value can be typed one character at a
            // time. SimpleIntPositiveNonZero needs a leading 1-9, which rejects "0" and "05".
            bool result = this.InputMode switch
            {
                TextInputMode.Digit => Regex.IsMatch(text, @"^[0-9]+$"),
                TextInputMode.PhoneNumber => Regex.IsMatch(text, @"^[0-9-]+$"),
                TextInputMode.SimpleInt => Regex.IsMatch(raw, @"^-?[0-9]*$"),
                TextInputMode.SimpleIntPositive => Regex.IsMatch(raw, @"^[0-9]*$"),
                TextInputMode.SimpleIntPositiveNonZero => Regex.IsMatch(raw, "^[1-9][0-9]*$"),
                TextInputMode.SimpleDouble => Regex.IsMatch(raw, @"^-?[0-9]*\.?[0-9]" + decPart + "$"),
                TextInputMode.SimpleDoublePositive => Regex.IsMatch(raw, @"^[0-9]*\.?[0-9]" + decPart + "$"),
                TextInputMode.AlphaNumeric => Regex.IsMatch(text, @"^[a-zA-Z0-9\s]*$"),
                TextInputMode.IPv4 => Regex.IsMatch(text, @"^[0-9.]*$"),
                _ => true,
            };

            return result;
        }

        /// <summary>
        /// Each handler is removed before it is added back, so running this again doesn't add
        /// duplicates. Before attachment AssociatedObject is null and nothing happens.
        /// </summary>
        private void ApplyInputMode()
        {
            if (this.AssociatedObject is not null)
            {
                this.AssociatedObject.PreviewKeyDown -= this.AssociatedObject_PreviewKeyDown;
                this.AssociatedObject.PreviewTextInput -= this.AssociatedObject_PreviewTextInput;
                this.AssociatedObject.TextChanged -= this.AssociatedObject_TextChanged;
                DataObject.RemovePastingHandler(this.AssociatedObject, this.AssociatedObject_Pasting);
                DataObject.RemoveCopyingHandler(this.AssociatedObject, this.AssociatedObject_Copying);
                this.AssociatedObject.PreviewKeyDown += this.AssociatedObject_PreviewKeyDown;
                this.AssociatedObject.PreviewTextInput += this.AssociatedObject_PreviewTextInput;
                this.AssociatedObject.TextChanged += this.AssociatedObject_TextChanged;
                DataObject.AddPastingHandler(this.AssociatedObject, this.AssociatedObject_Pasting);
                DataObject.AddCopyingHandler(this.AssociatedObject, this.AssociatedObject_Copying);
            }
        }

        /// <summary>
        /// 입력될 문자열을 텍스트 박스에 적용한 형태로 반환하도록!
        /// </summary>
        /// <param name="textInput"></param>
        /// <returns></returns>
        private string GetActualText(string textInput)
        {
            string text = this.AssociatedObject.Text ?? "";
            int selectionStart = this.AssociatedObject.SelectionStart;
            int length = this.AssociatedObject.SelectionLength;

            // A caret at or past the end appends the input; otherwise the input replaces the
            // selection. Example: "1234" with start 1, length 2 and input "9" gives "1" + "9" +
            // "4" = "194".
            if (selectionStart >= text.Length)
            {
                return text + textInput;
            }

            return text.Substring(0, selectionStart) + textInput + text.Substring(selectionStart + length);
        }

        // --- 천 단위 콤마 포맷 (simple int / simple double 공용) ---
        /// <summary>
        /// 순수 숫자 문자열을 천 단위 콤마 형식으로 변환한다.
        /// null/빈값은 그대로 반환한다.
        /// </summary>
        private string FormatNumberString(string raw)
        {
            if (string.IsNullOrEmpty(raw))
                return raw;

            // The sign is taken off so GroupInteger sees only the integer digits, and it is put
            // back at the end.
            bool negative = raw.StartsWith("-");
            if (negative) raw = raw.Substring(1);

            // Only the first dot splits the text, and the fractional part stays ungrouped.
            // Example: "-1234567.89" becomes "-1,234,567.89".
            int dot = raw.IndexOf('.');
            string intPart = dot >= 0 ? raw.Substring(0, dot) : raw;
            string decPart = dot >= 0 ? raw.Substring(dot + 1) : null;

            string grouped = GroupInteger(intPart);
            if (dot >= 0)
                grouped += "." + decPart;

            if (negative)
                grouped = "-" + grouped;

            return grouped;
        }

        /// <summary>
        /// 정수 부분을 오른쪽에서 3자리마다 콤마로 구분한다. 예: 12345 → "12,345"
        /// </summary>
        private static string GroupInteger(string digits)
        {
            if (digits.Length <= 3)
                return digits;

            var sb = new System.Text.StringBuilder();
            // The leading group holds length % 3 digits and every later group holds three.
            // Example: "1234567" has length 7, giving "1", then ",234" and ",567".
            int firstGroupLen = digits.Length % 3;
            int currentIdx = 0;

            if (firstGroupLen > 0)
            {
                sb.Append(digits, 0, firstGroupLen);
                currentIdx = firstGroupLen;
            }

            while (currentIdx < digits.Length)
            {
                // When the length is a multiple of three the leading group is empty, and this
                // check keeps a comma off the front: "123456" gives "123,456".
                if (sb.Length > 0)
                    sb.Append(',');
                sb.Append(digits, currentIdx, 3);
                currentIdx += 3;
            }

            return sb.ToString();
        }
    }
}
