using LanvoRix;
using System.Runtime.InteropServices;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using static LanvoRix.UtilExtensions;

namespace DorleZo
{
    /// <summary>
    /// Maximum 길이 만큼만 TextBox에 길이를 정하는 것!
    /// </summary>
    public class TextBoxMaxLengthBehavior : Microsoft.Xaml.Behaviors.Behavior<TextBox>
    {
        /* --------------------------------------------------------------------- */

        public static readonly DependencyProperty MaxLengthAsByteProperty = DependencyProperty.Register("MaxLengthAsByte", typeof(bool), typeof(TextBoxMaxLengthBehavior),
            new FrameworkPropertyMetadata(false));               // TextBox 의 최대 길이를  바이트 단위로 해석할것인지 판단함! (원래는 Char 가 지원됨)

        /// <summary>
        /// Counts characters, or EUC-KR bytes when MaxLengthAsByte is true; the int.MaxValue
        /// default means no practical cap.
        /// </summary>
        public static readonly DependencyProperty MaxLengthProperty = DependencyProperty.Register("MaxLength", typeof(int), typeof(TextBoxMaxLengthBehavior),
            new FrameworkPropertyMetadata(int.MaxValue));        // TextBox 의 실제 최대 길이

        /// <summary>
        /// Receives the last measured length so bindings can read it.
        /// </summary>
        public static readonly DependencyProperty InputLengthProperty = DependencyProperty.Register("InputLength", typeof(int), typeof(TextBoxMaxLengthBehavior),
            new FrameworkPropertyMetadata(0));                   // InputMode 의 문자열 길이(Set Only!!)

        public static readonly DependencyProperty CanPasteProperty = DependencyProperty.Register("CanPaste",typeof(bool), typeof(TextBoxMaxLengthBehavior),
            new FrameworkPropertyMetadata(true));   // 가능하다면 붙여넣기를 허용할것인지!

        public bool MaxLengthAsByte { get => (bool)GetValue(MaxLengthAsByteProperty); set => SetValue(MaxLengthAsByteProperty, value); }

        public int MaxLength { get => (int)GetValue(MaxLengthProperty); set => SetValue(MaxLengthProperty, value); }

        public int InputLength { get => (int)GetValue(InputLengthProperty); set => SetValue(InputLengthProperty, value); }

        public bool CanPaste { get => (bool)GetValue(CanPasteProperty); set => SetValue(CanPasteProperty, value); }

        protected override void OnAttached()
        {
            base.OnAttached();
            this.AssociatedObject.PreviewKeyDown += this.AssociatedObject_PreviewKeyDown;
            this.AssociatedObject.PreviewTextInput += this.AssociatedObject_PreviewTextInput;
            this.AssociatedObject.TextChanged += this.AssociatedObject_TextChanged;

            // The pasting handler is always attached and reads the live CanPaste value, as does
            // the Ctrl+V check in PreviewKeyDown.
            DataObject.AddPastingHandler(this.AssociatedObject, this.PastingHandler);
        }

        protected override void OnDetaching()
        {
            base.OnDetaching();
            this.AssociatedObject.PreviewKeyDown -= this.AssociatedObject_PreviewKeyDown;
            this.AssociatedObject.PreviewTextInput -= this.AssociatedObject_PreviewTextInput;
            this.AssociatedObject.TextChanged -= this.AssociatedObject_TextChanged;

            DataObject.RemovePastingHandler(this.AssociatedObject, this.PastingHandler);
        }

        private void AssociatedObject_PreviewTextInput(object sender, TextCompositionEventArgs e)
        {

        }

        private void AssociatedObject_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            if (this.CanPaste == false && Keyboard.Modifiers == ModifierKeys.Control && e.Key == Key.V)
            {
                e.Handled = true;
                return;
            }

            // Delete, Backspace, arrows, Home, End, Tab and Ctrl combinations always pass so over-long
            // text can still shrink and be navigated. Other keys are measured with the selection
            // removed and one space appended in place of the coming character. Example:
            // MaxLength 5 and text "abcde" measures 6, so the key is blocked.
            if (e.Key != Key.Delete && e.Key != Key.Back && e.Key != Key.Left && e.Key != Key.Right
                && e.Key != Key.Up && e.Key != Key.Down && e.Key != Key.Home && e.Key != Key.End && e.Key != Key.Tab
                && (Keyboard.Modifiers & ModifierKeys.Control) == 0)
            {
                string text = this.AssociatedObject.Text.Remove(this.AssociatedObject.SelectionStart, this.AssociatedObject.SelectionLength) + " ";
                var result = this.InputLengthIsInvallid(text);
                e.Handled = result.Item1;
                this.InputLength = result.Item2;
            }
        }

        private void AssociatedObject_TextChanged(object sender, TextChangedEventArgs e)
        {
        }

        private void PastingHandler(object sender, DataObjectPastingEventArgs e)
        {
            if (this.CanPaste == false)
            {
                e.CancelCommand();
                return;
            }

            string? payloadText = null;

            try
            {
                var dataObject = e.DataObject;
                // Unicode text is tried first, then plain Text; clipboard reads can throw, so any
                // failure is logged and the paste cancelled.
                if (dataObject.GetDataPresent(DataFormats.UnicodeText, false))
                    payloadText = dataObject.GetData(DataFormats.UnicodeText, false) as string;
                else if (e.DataObject.GetDataPresent(DataFormats.Text, false))
                    payloadText = dataObject.GetData(DataFormats.Text, false) as string;
            }
            catch (COMException ex)
            {
                LogUtil.AddLog($"클립보드 데이터 읽기 실패: {ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR, LogSrcType.PC);
                e.CancelCommand();
                return;
            }
            catch (Exception ex)
            {
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR, LogSrcType.PC);
                e.CancelCommand();
                return;
            }

            // An empty or whitespace-only payload goes through the normal paste unchanged.
            if (string.IsNullOrWhiteSpace(payloadText) == true)
            {
                return;
            }

            // The text the box would hold after the paste (selection replaced by the payload) is measured.
            payloadText = this.AssociatedObject.Text.Remove(this.AssociatedObject.SelectionStart, this.AssociatedObject.SelectionLength).Insert(this.AssociatedObject.SelectionStart, payloadText);
            var result = this.InputLengthIsInvallid(payloadText);

            /* 최대 크기 초과라면 자르고, 아니라면 그대로 붙여넣기 함! */
            if (result.Item1 == true)
            {
                // An oversized paste replaces the whole box content with that text, cut to fit,
                // rather than inserting the payload at the caret.
                e.CancelCommand();

                // The character cut bounds the work first; the byte loop then drops one character
                // at a time until the byte count fits. Example: MaxLength 4 in byte mode, "가나다" is
                // 6 EUC-KR bytes and becomes "가나".
                if (payloadText.Length > MaxLength)
                {
                    payloadText = payloadText.Substring(0, this.MaxLength);
                }

                if (MaxLengthAsByte == true)
                {
                    while (payloadText.Length > 0 && payloadText.GetByteLengthAsEucKr() > this.MaxLength)
                        payloadText = payloadText.Substring(0, payloadText.Length - 1);

                    this.AssociatedObject.Text = payloadText;
                    // InputLength records the length measured before cutting.
                    InputLength = result.Item2;
                }
                else
                {
                    this.AssociatedObject.Text = payloadText;
                    InputLength = result.Item2;
                }
            }
        }

        /// <summary>
        /// 텍스트 길이 초과여부
        /// </summary>
        /// <param name="textInput"></param>
        /// <returns></returns>
        private (bool, int) InputLengthIsInvallid(string textInput)
        {
            int inputLength = 0;
            if (MaxLengthAsByte == true)
            {
                inputLength = textInput.GetByteLengthAsEucKr();
            }
            else
            {
                inputLength = textInput.Length;
            }

            if (inputLength > MaxLength)
            {
                LogUtil.AddLog($"Input Text Length is Exceed!  InputLength={inputLength} / MaxLength={MaxLength} / MaxLengthAsByte={MaxLengthAsByte}", LogType.WARN, LogSrcType.PC);
                return (true, inputLength);
            }
            else
            {
                return (false, inputLength);
            }
        }
    }
}
