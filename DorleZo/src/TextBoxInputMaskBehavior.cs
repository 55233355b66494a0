using System;
using System.ComponentModel;
using System.Runtime.InteropServices;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;
using Microsoft.Xaml.Behaviors;
using LanvoRix;

namespace DorleZo
{
	/// <summary>
	/// Keeps the TextBox text in the shape of InputMask through a MaskedTextProvider, handling
	/// typing, Space, Backspace, Delete and paste itself and marking them handled.
	/// </summary>
	public class TextBoxInputMaskBehavior : Behavior<TextBox>
	{
		public static readonly DependencyProperty InputMaskProperty
			= DependencyProperty.Register("InputMask",
										  typeof(string),
										  typeof(TextBoxInputMaskBehavior),
										  null);

		// Represents for what should be displayed
		// when the maskedtextbox has no text
		public static readonly DependencyProperty PromptCharProperty
			= DependencyProperty.Register("PromptChar",
										  typeof(char),
										  typeof(TextBoxInputMaskBehavior),
										  new PropertyMetadata('_'));

		// An extra property to make my mask Input to accept only number
		public static readonly DependencyProperty IsNumberOnlyProperty
			= DependencyProperty.Register("IsNumberOnly",
										  typeof(bool),
										  typeof(TextBoxInputMaskBehavior),
										  new PropertyMetadata(false));

		// Helper property. Keeps updated all time with TextBox text
		// Used to update the TextBox text when InputMask property is
		// setted when TextBox already had text.
		static readonly DependencyProperty TextProxyProperty
			= DependencyProperty.Register("TextProxy", typeof(string), typeof(TextBoxInputMaskBehavior),
										  new PropertyMetadata(null, (d, e) => ((TextBoxInputMaskBehavior)d).UpdateText()));

		// the property used on xaml to set the inputmask
		public string InputMask
		{
			get => (string)GetValue(InputMaskProperty);
			set => SetValue(InputMaskProperty, value);
		}

		// Char when has no input, is showed /will be showed
		public char PromptChar
		{
			get => (char)GetValue(PromptCharProperty);
			set => SetValue(PromptCharProperty, value);
		}

		// Accept only number
		public bool IsNumberOnly
		{
			get => (bool)GetValue(IsNumberOnlyProperty);
			set => SetValue(IsNumberOnlyProperty, value);
		}

		// Text of TextBox
		string TextProxy
		{
			get => (string)GetValue(TextProxyProperty);
			set => SetValue(TextProxyProperty, value);
		}

		public MaskedTextProvider Provider { get; private set; }


		protected override void OnAttached()
		{
			base.OnAttached();
			// IME input is turned off so each key arrives as a single PreviewTextInput character
			// that the provider can place; OnDetaching restores the default with ClearValue.
			InputMethod.SetIsInputMethodEnabled(AssociatedObject, false);

			AssociatedObject.Loaded += AssociatedObjectLoaded;
			AssociatedObject.PreviewKeyDown += AssociatedObjectPreviewKeyDown;
			AssociatedObject.PreviewTextInput += AssociatedObjectPreviewTextInput;
			AssociatedObject.TextChanged += AssociatedObject_TextChanged;
			AssociatedObject.Unloaded += AssociatedObjectUnloaded;
			DataObject.AddPastingHandler(AssociatedObject, Pasting);

		}

		protected override void OnDetaching()
		{
			BindingOperations.ClearBinding(this, TextProxyProperty);
			AssociatedObject.ClearValue(InputMethod.IsInputMethodEnabledProperty);
			AssociatedObject.Loaded -= AssociatedObjectLoaded;
			AssociatedObject.PreviewKeyDown -= AssociatedObjectPreviewKeyDown;
			AssociatedObject.PreviewTextInput -= AssociatedObjectPreviewTextInput;
			AssociatedObject.TextChanged -= AssociatedObject_TextChanged;
			AssociatedObject.Unloaded -= AssociatedObjectUnloaded;
			DataObject.RemovePastingHandler(AssociatedObject, Pasting);
			base.OnDetaching();
		}

		DependencyPropertyDescriptor _textPropDescriptor;

		EventHandler _textValueChangedHandler;

		/// <summary>
		/// Fires when object is only loaded
		/// </summary>
		void AssociatedObjectLoaded(object sender, RoutedEventArgs e)
		{
			// Provider exists only after Loaded, and the key and text handlers use it without a
			// null check, so input before Loaded would throw.
			Provider = new MaskedTextProvider(InputMask, System.Globalization.CultureInfo.CurrentCulture);
			Provider.Set(AssociatedObject.Text);
			// PromptChar is read once here, so later changes to the PromptChar property do not
			// reach the provider.
			Provider.PromptChar = PromptChar;
			AssociatedObject.Text = Provider.ToDisplayString();

			// The one-way binding makes TextProxy follow TextBox.Text, so text set from outside is
			// run back through the mask by UpdateText.
			if (!BindingOperations.IsDataBound(this, TextProxyProperty))
			{
				BindingOperations.SetBinding(this, TextProxyProperty, new Binding()
				{
					Source = AssociatedObject,
					Path = new PropertyPath(TextBox.TextProperty),
					Mode = BindingMode.OneWay
				});
			}
		}

		/// <summary>
		/// Fires when object if unloading
		/// </summary>
		void AssociatedObjectUnloaded(object sender, RoutedEventArgs e)
		{
			if (_textPropDescriptor != null &&
				_textValueChangedHandler != null)
			{
				_textPropDescriptor.RemoveValueChanged(AssociatedObject, _textValueChangedHandler);
				_textValueChangedHandler = null;
				_textPropDescriptor = null;
			}
		}

		/// <summary>
		/// Fires when user is using some keys on keyboard
		/// </summary>
		void AssociatedObjectPreviewKeyDown(object sender, KeyEventArgs e)
		{
			// Space is inserted through the provider at the next edit position so it lands in a
			// mask slot rather than shifting literal characters.
			if (e.Key == Key.Space)
			{
				TreatSelectedText();
				int nextCharacterPosition = GetNextCharacterPosition(AssociatedObject.SelectionStart);
				if (Provider.InsertAt(" ", nextCharacterPosition))
				{
					RefreshText(nextCharacterPosition);
				}
				e.Handled = true;
			}

			// Backspace to remove, if can't removes and selected text
			if (e.Key == Key.Back)
			{
				if (TreatSelectedText())
				{
					RefreshText(AssociatedObject.SelectionStart);
				}
				else if (AssociatedObject.SelectionStart != 0 && Provider.RemoveAt(AssociatedObject.SelectionStart - 1))
				{
					RefreshText(AssociatedObject.SelectionStart - 1);
				}

				e.Handled = true;
			}

			if (e.Key == Key.Delete)
			{
				if (TreatSelectedText())
				{
					RefreshText(AssociatedObject.SelectionStart);
				}
				else if (Provider.RemoveAt(AssociatedObject.SelectionStart))
				{
					RefreshText(AssociatedObject.SelectionStart);
				}

				e.Handled = true;
			}
		}


		/// <summary>
		/// Fires when user use some key that should input some text on TextBox
		/// </summary>
		void AssociatedObjectPreviewTextInput(object sender, TextCompositionEventArgs e)
		{
			TreatSelectedText();

			int nextCharacterPosition = GetNextCharacterPosition(AssociatedObject.SelectionStart);
			// With Insert toggled on the typed character overwrites the slot; otherwise it is
			// inserted and later characters shift right within the mask.
			if (Keyboard.IsKeyToggled(Key.Insert))
			{
				if (Provider.Replace(e.Text, nextCharacterPosition))
				{
					nextCharacterPosition++;
				}
			}
			else
			{
				if (Provider.InsertAt(e.Text, nextCharacterPosition))
				{
					nextCharacterPosition++;
				}
			}

			// The caret is moved past any literal characters, so with mask "000-000" and five
			// digits typed it lands after the dash rather than on it.
			nextCharacterPosition = GetNextCharacterPosition(nextCharacterPosition);
			RefreshText(nextCharacterPosition);
			e.Handled = true;
		}


		/// <summary>
		/// Fires when the text changes
		/// </summary>
		void AssociatedObject_TextChanged(object sender, TextChangedEventArgs e)
		{
			TextBox textBox = AssociatedObject;

			string tb = textBox.Text;
			int idx = textBox.CaretIndex;
		}

		/// <summary>
		/// Fires when U use Ctrl + V
		/// </summary>      
		void Pasting(object sender, DataObjectPastingEventArgs e)
		{
			try
			{
				string pastingText = null;
				var dataObject = e.DataObject;
				if (dataObject.GetDataPresent(DataFormats.UnicodeText, false))
				{
					pastingText = dataObject.GetData(DataFormats.UnicodeText, false) as string;
				}
				else if (e.DataObject.GetDataPresent(DataFormats.Text, false))
				{
					pastingText = dataObject.GetData(DataFormats.Text, false) as string;
				}

				// Empty or whitespace-only clipboard text inserts nothing, though the paste is
				// still cancelled in finally.
				if (!string.IsNullOrWhiteSpace(pastingText))
				{
					// ToOneLine flattens multi-line clipboard text before it is inserted into the
					// single-line mask.
					pastingText = pastingText.ToOneLine();

					TreatSelectedText();
					int nextCharacterPosition = GetNextCharacterPosition(AssociatedObject.SelectionStart);
					if (Provider.InsertAt(pastingText, nextCharacterPosition))
					{
						RefreshText(nextCharacterPosition);
					}
				}
			}
			catch (COMException ex)
			{
				// Outlook 등에서 복사한 내용을 붙여넣으면 클립보드 데이터를 읽지 못하는 경우가 있음 (CLIPBRD_E_BAD_DATA)
				LogUtil.AddLog($"클립보드 데이터 읽기 실패: {ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);
			}
			catch (Exception ex)
			{
				LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);
			}
			finally
			{
				// The paste command is always cancelled, so the TextBox never pastes the raw text
				// itself; only what the provider accepted appears.
				e.CancelCommand();
			}
		}

		void UpdateText()
		{
			if (Provider == null)
			{
				return;
			}

			// Set Provider, Called when user set some text 
			if (Provider.ToDisplayString().Equals(AssociatedObject.Text))
			{
				return;
			}

			bool isSet = Provider.Set(AssociatedObject.Text);
			// When the provider rejects the text, the TextBox keeps the raw text, so it can differ
			// from Provider's contents.
			SetText(isSet
						? Provider.ToDisplayString()
						: AssociatedObject.Text);
		}
		// Treats the selected text before some action
		bool TreatSelectedText()
		{
			if (AssociatedObject.SelectionLength <= 0)
			{
				return false;
			}

			// RemoveAt takes an inclusive end index, hence the -1: a selection starting at 2 with
			// length 3 removes positions 2 to 4.
			return Provider.RemoveAt(AssociatedObject.SelectionStart, AssociatedObject.SelectionStart + AssociatedObject.SelectionLength - 1);
		}

		// Refreshes the text and the caret position
		void RefreshText(int position)
		{
			SetText(Provider.ToDisplayString());
			AssociatedObject.SelectionStart = position;
		}

		// Set text checking to test if it is null or empty
		void SetText(string text)
		{
			// Null, empty or whitespace-only text becomes string.Empty.
			AssociatedObject.Text = string.IsNullOrWhiteSpace(text)
										? string.Empty
										: text;
		}

		// Get next character position, useful to set caret position
		int GetNextCharacterPosition(int startPosition)
		{
			int position = Provider.FindEditPositionFrom(startPosition, true);
			// FindEditPositionFrom returns -1 when no editable slot is left to the right; the
			// caret then stays where it started.
			return position == -1
					? startPosition
					: position;
		}
	}
}
