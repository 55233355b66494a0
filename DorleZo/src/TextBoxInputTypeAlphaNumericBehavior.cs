using Microsoft.Xaml.Behaviors;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Collections.Generic;
using System.Text.RegularExpressions;

namespace DorleZo
{
	/// <summary>
	/// Limits typed text to ASCII letters and digits, and blocks Space and every IME-processed key.
	/// </summary>
	public class TextBoxInputTypeAlphaNumericBehavior : Behavior<TextBox>
	{
		// Represents the allowed keys to text input
		static readonly IEnumerable<Key> NotAllowedKeys = new[]
		{
			Key.Back, Key.Delete, Key.Space
		};

		protected override void OnAttached()
		{
			base.OnAttached();
			AssociatedObject.PreviewKeyDown += AssociatedObject_PreviewKeyDown;
			AssociatedObject.PreviewTextInput += AssociatedObject_PreviewTextInput;
		}

		protected override void OnDetaching()
		{
			base.OnDetaching();
			AssociatedObject.PreviewKeyDown -= AssociatedObject_PreviewKeyDown;
			AssociatedObject.PreviewTextInput -= AssociatedObject_PreviewTextInput;
		}

		/// <summary>
		/// Fires when the text is changing
		/// </summary>
		void AssociatedObject_PreviewTextInput(object sender, TextCompositionEventArgs e)
		{
			string textInput = e.Text;

			// NotAllowed Process First
			if (string.IsNullOrWhiteSpace(textInput))
			{
				e.Handled = true;
				return;
			}

			// 영어 대/소문자와 숫자만 입력가능
			var regex = new Regex(@"[^a-zA-Z0-9\s]");

			// 반대 경우 처리
			Match matchExit = regex.Match(textInput);
			// Any character outside a-z, A-Z, 0-9 and whitespace rejects the whole composition.
			if (matchExit.Success)
			{
				e.Handled = true;
				return;
			}
		}

		/// <summary>
		/// Fires when Key is down
		/// </summary>
		void AssociatedObject_PreviewKeyDown(object sender, KeyEventArgs e)
		{
			// 스페이스바 지원하지 않음
			// IME 가 활성화된 상태에서는 스페이스바다 Key.ImeProcessed 로 들어옴
			if (e.Key == Key.Space || e.Key == Key.ImeProcessed) e.Handled = true;
		}
	}
}
