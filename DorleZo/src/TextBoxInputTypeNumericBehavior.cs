using Microsoft.Xaml.Behaviors;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace DorleZo
{
	/// <summary>
	/// Allows only digit characters in typed text and blocks Space and all IME-processed keys.
	/// </summary>
	public class TextBoxInputTypeNumericBehavior : Behavior<TextBox>
	{
		// Represents the allowed keys to text input
		static readonly IEnumerable<Key> NumberKeys = new[]
		{
			Key.D0, Key.NumPad0, Key.D1, Key.NumPad1, Key.D2, Key.NumPad2,
			Key.D3, Key.NumPad3, Key.D4, Key.NumPad4, Key.D5, Key.NumPad5,
			Key.D6, Key.NumPad6, Key.D7, Key.NumPad7, Key.D8, Key.NumPad8,
			Key.D9, Key.NumPad9
		};

		static readonly IEnumerable<Key> NotAllowedKeys = new[]
		{
			Key.Back, Key.Delete, Key.Space
		};

		#region ===

		protected override void OnAttached()
		{
			base.OnAttached();
			AssociatedObject.PreviewKeyDown += AssociatedObject_PreviewKeyDown;
			AssociatedObject.PreviewTextInput += AssociatedObject_PreviewTextInput;
			AssociatedObject.TextChanged += AssociatedObject_TextChanged;
		}

		protected override void OnDetaching()
		{
			base.OnDetaching();
			AssociatedObject.PreviewKeyDown -= AssociatedObject_PreviewKeyDown;
			AssociatedObject.PreviewTextInput -= AssociatedObject_PreviewTextInput;
			AssociatedObject.TextChanged -= AssociatedObject_TextChanged;
		}

		#endregion ===

		/// <summary>
		/// Fires when Key is down
		/// </summary>
		void AssociatedObject_PreviewKeyDown(object sender, KeyEventArgs e)
		{
			// 스페이스바 지원하지 않음
			// IME 가 활성화된 상태에서는 스페이스바다 Key.ImeProcessed 로 들어옴
			if (e.Key == Key.Space || e.Key == Key.ImeProcessed) e.Handled = true;
		}

		/// <summary>
		/// Fires when the text is changing
		/// </summary>
		void AssociatedObject_PreviewTextInput(object sender, TextCompositionEventArgs e)
		{
			// DIGIT 로 입력되도록 설정
			string text = e.Text;
			// Text set in code or by paste does not pass through this handler.
			e.Handled = !text.All(char.IsDigit);
		}

		/// <summary>
		/// Fires after the text has changed	 
		/// </summary>
		void AssociatedObject_TextChanged(object sender, TextChangedEventArgs e)
		{
			var textBox = (TextBox)sender;
			var text = textBox.Text;
			var caret = textBox.CaretIndex;
		}
	}
}
