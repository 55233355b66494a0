/*
 * Limits what a TextBox accepts according to InputMode and a byte budget. On each typed character,
 * PreviewTextInput rebuilds the text that would result by splicing the input over the current
 * selection, then CheckTextInput applies the mode's rule and cancels the input on failure.
 * PreviewKeyDown blocks Space in every non-Default mode and, once the EUC-KR byte length reaches
 * MaxBytes, blocks keys other than editing, navigation and Ctrl/Alt combinations. Enter runs
 * EnterCommand, and IsSelectAll selects all text on focus. Changing InputMode or the pattern
 * re-subscribes the two preview handlers through ApplyInputMode.
 */
using LanvoRix;
using Microsoft.Xaml.Behaviors;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace DorleZo
{
	[Obsolete("Do Not Usd. Use TextBoxInputTypeSetBehavior Instead")]
	public class TextBoxInputTypeBehavior : Behavior<TextBox>
	{
		/// <summary>
		/// The change callback re-runs ApplyInputMode, which only acts once the behavior is
		/// attached.
		/// </summary>
		public static readonly DependencyProperty InputModeProperty = DependencyProperty.Register(nameof(InputMode),
																								  typeof(TextInputMode),
																								  typeof(TextBoxInputTypeBehavior),
																								  new PropertyMetadata(TextInputMode.Default, OnInputModeChanged));

		public static readonly DependencyProperty InputModeRegexPatternProperty
			= DependencyProperty.Register("InputModeRegexPattern",
										  typeof(string),
										  typeof(TextBoxInputTypeBehavior),
										  new PropertyMetadata(string.Empty, OnInputModeRegexPatternChanged));



		/// <summary>
		/// int.MaxValue is the "no limit" value; PreviewKeyDown skips all checks when this is
		/// combined with Default mode.
		/// </summary>
		public static readonly DependencyProperty MaxBytesProperty
			= DependencyProperty.Register("MaxBytes",
											typeof(int),
											typeof(TextBoxInputTypeBehavior),
											new PropertyMetadata(int.MaxValue));

		/// <summary>
		/// Read once in OnAttached, so setting it after attachment does not subscribe GotFocus.
		/// </summary>
		public static readonly DependencyProperty IsSelectAllProperty
			= DependencyProperty.Register("IsSelectAll",
											typeof(bool),
											typeof(TextBoxInputTypeBehavior));

		public static readonly DependencyProperty EnterCommandProperty
			= DependencyProperty.Register("EnterCommand",
											typeof(ICommand),
											typeof(TextBoxInputTypeBehavior));

		// Represents the allowed keys to text input
		static readonly IEnumerable<Key> AllowedKeys = new[]
		{
			Key.Back, Key.Delete, Key.Left, Key.Right, Key.Up, Key.Down, Key.Tab, Key.Home, Key.End,
			Key.Enter
		};

		static void OnInputModeChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
		{
			((TextBoxInputTypeBehavior)d).ApplyInputMode();
		}

		/// <summary>
		/// 입력 가능한 데이터 유형을 설정하는 Property
		/// </summary>
		public TextInputMode InputMode
		{
			get => (TextInputMode)GetValue(InputModeProperty);
			set => SetValue(InputModeProperty, value);
		}

		static void OnInputModeRegexPatternChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
		{
			((TextBoxInputTypeBehavior)d).ApplyInputMode();
		}

		/// <summary>
		/// InputMode 가 TextInputMode.Regex 인 경우에 Regex Pattern
		/// </summary>
		public string InputModeRegexPattern
		{
			get => (string)GetValue(InputModeRegexPatternProperty);
			set => SetValue(InputModeRegexPatternProperty, value);
		}

		/// <summary>
		/// 최대 Bytes 수
		/// </summary>
		public int MaxBytes
		{
			get => (int)GetValue(MaxBytesProperty);
			set => SetValue(MaxBytesProperty, value);
		}

		/// <summary>
		/// 포커스 시 전체 선택 여부
		/// </summary>
		public bool IsSelectAll
		{
			get => (bool)GetValue(IsSelectAllProperty);
			set => SetValue(IsSelectAllProperty, value);
		}

		/// <summary>
		/// Enter 시 이벤트 전달, Binding 가 가능하도록
		/// </summary>
		public ICommand EnterCommand
		{
			get => (ICommand)GetValue(EnterCommandProperty);
			set => SetValue(EnterCommandProperty, value);
		}


		/// <summary>
		/// Both preview handlers are subscribed here regardless of InputMode, so MaxBytes is
		/// enforced in Default mode while ApplyInputMode has not run since attachment.
		/// </summary>
		protected override void OnAttached()
		{
			base.OnAttached();

			if (IsSelectAll)
			{
				AssociatedObject.GotFocus += AssociatedObject_GotFocus;
			}

			AssociatedObject.KeyDown += AssociatedObject_KeyDown;
			AssociatedObject.PreviewKeyDown += AssociatedObject_PreviewKeyDown;
			AssociatedObject.PreviewTextInput += AssociatedObject_PreviewTextInput;

		}

		protected override void OnDetaching()
		{
			base.OnDetaching();

			if (IsSelectAll)
			{
				AssociatedObject.GotFocus -= AssociatedObject_GotFocus;
			}

			AssociatedObject.KeyDown -= AssociatedObject_KeyDown;
			AssociatedObject.PreviewKeyDown -= AssociatedObject_PreviewKeyDown;
			AssociatedObject.PreviewTextInput -= AssociatedObject_PreviewTextInput;

		}

		void AssociatedObject_GotFocus(object sender, RoutedEventArgs e)
		{
			// Deferred through the dispatcher so SelectAll runs after the focus event has finished
			// processing.
			Dispatcher.BeginInvoke(new Action(() => AssociatedObject.SelectAll()));
		}

		void AssociatedObject_KeyDown(object sender, KeyEventArgs e)
		{
			// The KeyEventArgs itself is passed as the command parameter, and Enter is marked
			// handled only when a command is bound.
			if (e.Key == Key.Enter && EnterCommand != null)
			{
				EnterCommand.Execute(e);
				e.Handled = true;
			}
		}

		void AssociatedObject_PreviewKeyDown(object sender, KeyEventArgs e)
		{
			var text = AssociatedObject.Text;
			var maxBytes = MaxBytes;

			// With no byte limit and no mode there is nothing to enforce, so every key passes.
			if (maxBytes == int.MaxValue && InputMode == TextInputMode.Default)
			{
				return;
			}

			// IME 상태에서 스페이스바는 Key.ImeProcess 오면서 Key.Space 로 인식 못하므로...
			if (InputMode != TextInputMode.Default &&
				e.Key == Key.Space)
			{
				e.Handled = true;
				return;
			}

			// 최대 바이트 (EUC-KR 기준) 조건 체킹
			e.Handled = text != null &&
						text.GetByteLengthAsEucKr() >= maxBytes &&
						!IsAllowedKey(e.Key, e.ImeProcessedKey);
		}

		void AssociatedObject_PreviewTextInput(object sender, TextCompositionEventArgs e)
		{
			// InputModeRegexPattern 로 체크하기 위해서
			// Preview 에서 Unicode 로 입력된 Text 가 Binding 되기 직전에
			// 상황인데 이때 방금 입력되는 Text 를 통해서
			// 실제 Text 가 어떤건지 유추해내기
			// 이는 Text 가 Create 될 때는 Text 속성 값을 Get 을 해도
			// Create 되기 이전이라 Text 속성이 갱신되지 않기 때문인듯

			Func<string> getActualText = () => GetActualText(e.Text);

			// 조건체크하기
			if (!CheckTextInput(e.Text, getActualText))
			{
				// Deny
				e.Handled = true;
			}
		}

		/// <summary>
		/// Example: text "12345", SelectionStart 2, SelectionLength 1 and input "9" give "12" + "9"
		/// + "45" = "12945".
		/// </summary>
		string GetActualText(string textInput)
		{
			var textBox = AssociatedObject;
			var text = textBox.Text ?? "";
			var caretPos = textBox.SelectionStart;
			var selectedLength = textBox.SelectionLength;
			// At the end of the text the selection length is zero, so plain concatenation is
			// enough.
			if (caretPos == text.Length)  // Text 끝 부분에 삽입
			{
				return text + textInput;
			}

			var prefixText = text.Substring(0, caretPos);
			var suffixText = text.Substring(caretPos + selectedLength);
			return prefixText + textInput + suffixText;
		}

		bool CheckTextInput(string textInput, Func<string> getActualText)
		{
			if (getActualText == null)
				throw new ArgumentNullException("getActualText");


			// Null input is accepted without any mode check.
			if (textInput == null)
				return true;

			switch (InputMode)
			{
				case TextInputMode.Digit:
					// Digit, PhoneNumber and IPv4 check only the typed characters, never their
					// position, so "1-2-" or "1..2" can still be built.
					return textInput?.All(p => char.IsDigit(p)) == true;

				case TextInputMode.PhoneNumber:
					return textInput?.All(p => char.IsDigit(p) || p == '-') == true;

				case TextInputMode.SimpleInt:
					{
						// 문자열을 가져온다.
						string actualText = getActualText();

						// ',' 로 시작하면 불허용
						if (actualText?.StartsWith(",") == true)
						{
							// Checked on the resulting text, so typing ',' in front of "12" is
							// rejected even though ',' is an allowed character.
							return false;
						}

						return textInput?.All(p => char.IsDigit(p) || p == '-' || p == ',') == true;
					}

				case TextInputMode.SimpleIntPositive:
					{
						string actualText = getActualText();
						if (actualText?.StartsWith(",") == true)
						{
							return false;
						}

						return textInput?.All(p => char.IsDigit(p) || p == ',') == true;
					}

				case TextInputMode.SimpleIntPositiveNonZero:
					{
						string actualText = getActualText();
						if (actualText?.StartsWith(",") == true ||
							actualText?.StartsWith("0") == true)
						{
							return false;
						}

						return textInput?.All(p => char.IsDigit(p) || p == ',') == true;
					}

				case TextInputMode.SimpleDouble:
					{
						string curText = getActualText();

						// '.' 관련 체크하기 - 여러개의 '.' 을 입력한 경우는 허용하지 않기
						if (curText?.StartsWith(",") == true ||
							curText?.StartsWith(".") == true ||
							curText?.Count(p => p == '.') > 1 ||
							curText?.Count(p => p == '-') > 1 ||
							curText?.IndexOf('-') > 0)
						{
							// 앞에 '.' 을 붙이면 불허용
							return false;
						}

						return textInput?.All(p => char.IsDigit(p) || p == '-' || p == '.' || p == ',') == true;
					}

				case TextInputMode.SimpleDoublePositive:
					{
						// 문자열을 가져온다.
						string actualText = getActualText();

						// '.' 관련 체크하기 - 여러개의 '.' 을 입력한 경우는 허용하지 않기
						if (actualText?.StartsWith(",") == true ||
							actualText?.StartsWith(".") == true ||
							actualText?.Count(p => p == '.') > 1)
						{
							// 앞에 '.' 을 붙이면 불허용
							return false;
						}

						return textInput?.All(p => char.IsDigit(p) || p == '.' || p == ',') == true;
					}

				case TextInputMode.AlphaNumeric:
					{
						// 문자열을 가져온다.
						string actualText = getActualText();

						// 영어 대/소문자와 숫자만 입력가능
						var regex = new Regex(@"[^a-zA-Z0-9\s]");

						// 반대 경우 처리
						Match matchExit = regex.Match(actualText);
						// The pattern lists forbidden characters, so any match anywhere in the
						// resulting text denies the input.
						return !matchExit.Success;
					}

				case TextInputMode.Regex:
					{
						// 문자열을 가져온다.
						string actualText = getActualText();

						// InputModeRegexPattern is read here and the whole resulting text is
						// denied when the pattern matches anywhere in it.
						var regex = new Regex(InputModeRegexPattern);

						// 반대 경우 처리
						Match matchExit = regex.Match(actualText);
						return !matchExit.Success;
					}
				case TextInputMode.IPv4:
					return textInput?.All(p => char.IsDigit(p) || p == '.') == true;
				default:
					break;
			}
			return true;
		}

		void ApplyInputMode()
		{
			if (AssociatedObject != null)
			{
				// Removing first keeps handlers from being added twice when this runs repeatedly.
				AssociatedObject.PreviewKeyDown -= AssociatedObject_PreviewKeyDown;
				AssociatedObject.PreviewTextInput -= AssociatedObject_PreviewTextInput;

				switch (InputMode)
				{
					// For Default the preview handlers stay detached, so MaxBytes is no longer
					// checked after switching to Default.
					case TextInputMode.Default:
						break;
					case TextInputMode.Digit:
					case TextInputMode.PhoneNumber:
					case TextInputMode.SimpleInt:
					case TextInputMode.SimpleIntPositive:
					case TextInputMode.SimpleIntPositiveNonZero:
					case TextInputMode.SimpleDouble:
					case TextInputMode.SimpleDoublePositive:
					case TextInputMode.AlphaNumeric:
					case TextInputMode.Regex:
					case TextInputMode.IPv4:
						AssociatedObject.PreviewKeyDown += AssociatedObject_PreviewKeyDown;
						AssociatedObject.PreviewTextInput += AssociatedObject_PreviewTextInput;
						break;
					default:
						break;
				}
			}
		}

		static bool IsAllowedKey(Key inputKey, Key imeProcessedKey)
		{
			if (AllowedKeys.Contains(inputKey))
			{
				return true;
			}

			// With an IME active the real key arrives in ImeProcessedKey, so editing keys typed
			// during composition are still allowed.
			if ((inputKey == Key.ImeProcessed) && AllowedKeys.Contains(imeProcessedKey))
			{
				return true;
			}

			// 복사붙여넣기를 허용한다.
			// 그 밖의 ctrl 조합 키는 이전 키 체크에서 처리
			var modifiers = Keyboard.Modifiers;
			// Any combination holding Ctrl or Alt passes, which keeps copy, paste and other
			// shortcuts usable at the byte limit.
			if ((modifiers & ModifierKeys.Control) == ModifierKeys.Control || // Ctrl
				(modifiers & ModifierKeys.Alt) == ModifierKeys.Alt)           // Alt
			{
				return true;
			}

			return false;
		}
	}
}
